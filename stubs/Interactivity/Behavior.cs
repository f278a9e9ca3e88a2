// Stand-in for System.Windows.Interactivity, which no registry here serves: only the members
// this project calls.
using System.Windows;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// A piece of behaviour attached to an element through Interaction.Behaviors.
    /// </summary>
    public abstract class Behavior
    {
        internal abstract void Attach(DependencyObject associatedObject);

        internal abstract void Detach();
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        private T associatedObject;

        protected T AssociatedObject
        {
            get { return associatedObject; }
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        internal override void Attach(DependencyObject associatedObject)
        {
            this.associatedObject = (T)associatedObject;
            OnAttached();
        }

        internal override void Detach()
        {
            OnDetaching();
            associatedObject = null;
        }
    }
}
