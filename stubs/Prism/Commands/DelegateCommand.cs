// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Command that runs delegates; it can be made active or inactive for composite commands that
    /// monitor activity.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand, IActiveAware
    {
        private readonly Action<object> executeMethod;
        private readonly Func<object, bool> canExecuteMethod;
        private bool isActive;

        /// <summary>
        /// Handlers are held by strong references in this stub, unlike Prism, whose
        /// DelegateCommandBase keeps CanExecuteChanged handlers through weak references.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        public event EventHandler IsActiveChanged;

        /// <summary>
        /// Null delegates are accepted here, and a null can-execute delegate means the command can
        /// always run; Prism's constructor throws ArgumentNullException for either null.
        /// </summary>
        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    isActive = value;
                    EventHandler handler = IsActiveChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        public void RaiseCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// With no can-execute delegate the command can always run.
        /// </summary>
        bool ICommand.CanExecute(object parameter)
        {
            return canExecuteMethod == null || canExecuteMethod(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            executeMethod(parameter);
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(p => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : p => canExecuteMethod())
        {
        }

        public void Execute()
        {
            ((ICommand)this).Execute(null);
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(p => executeMethod((T)p), canExecuteMethod == null ? (Func<object, bool>)null : p => canExecuteMethod((T)p))
        {
        }

        public void Execute(T parameter)
        {
            ((ICommand)this).Execute(parameter);
        }
    }
}
