// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
using System;
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Ties a command and its parameter to an element: the element is enabled while the command
    /// can execute, and subclasses call ExecuteCommand from the element's events.
    /// </summary>
    public class CommandBehaviorBase<T> where T : UIElement
    {
        private readonly T targetObject;
        private ICommand command;
        private object commandParameter;

        public CommandBehaviorBase(T targetObject)
        {
            this.targetObject = targetObject;
        }

        public ICommand Command
        {
            get { return command; }
            set
            {
                if (command != null)
                    command.CanExecuteChanged -= OnCommandCanExecuteChanged;
                command = value;
                if (command != null)
                    command.CanExecuteChanged += OnCommandCanExecuteChanged;
                UpdateEnabledState();
            }
        }

        public object CommandParameter
        {
            get { return commandParameter; }
            set
            {
                commandParameter = value;
                UpdateEnabledState();
            }
        }

        protected virtual void ExecuteCommand()
        {
            if (Command != null && Command.CanExecute(CommandParameter))
                Command.Execute(CommandParameter);
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        private void UpdateEnabledState()
        {
            if (Command != null)
                targetObject.IsEnabled = Command.CanExecute(CommandParameter);
        }
    }
}
