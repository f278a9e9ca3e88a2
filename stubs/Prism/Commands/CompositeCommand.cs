// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Runs every registered command that should execute. While it monitors command activity,
    /// only the registered commands that are active count.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> registeredCommands = new List<ICommand>();
        private readonly bool monitorCommandActivity;

        public event EventHandler CanExecuteChanged;

        public CompositeCommand()
            : this(false)
        {
        }

        public CompositeCommand(bool monitorCommandActivity)
        {
            this.monitorCommandActivity = monitorCommandActivity;
        }

        public IList<ICommand> RegisteredCommands
        {
            get { return registeredCommands; }
        }

        public virtual void RegisterCommand(ICommand command)
        {
            lock (registeredCommands)
            {
                registeredCommands.Add(command);
            }
            command.CanExecuteChanged += OnRegisteredCommandChanged;

            IActiveAware activeAware = command as IActiveAware;
            if (monitorCommandActivity && activeAware != null)
                activeAware.IsActiveChanged += OnRegisteredCommandChanged;

            OnCanExecuteChanged();
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            lock (registeredCommands)
            {
                registeredCommands.Remove(command);
            }
            command.CanExecuteChanged -= OnRegisteredCommandChanged;

            IActiveAware activeAware = command as IActiveAware;
            if (monitorCommandActivity && activeAware != null)
                activeAware.IsActiveChanged -= OnRegisteredCommandChanged;

            OnCanExecuteChanged();
        }

        /// <summary>
        /// True when at least one registered command should execute and all of those can.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            bool anyShouldExecute = false;
            foreach (ICommand command in GetCommands())
            {
                if (ShouldExecute(command))
                {
                    if (!command.CanExecute(parameter))
                        return false;
                    anyShouldExecute = true;
                }
            }
            return anyShouldExecute;
        }

        public virtual void Execute(object parameter)
        {
            foreach (ICommand command in GetCommands())
            {
                if (ShouldExecute(command))
                    command.Execute(parameter);
            }
        }

        /// <summary>
        /// Every command counts unless activity is monitored and the command is an inactive
        /// IActiveAware.
        /// </summary>
        protected virtual bool ShouldExecute(ICommand command)
        {
            IActiveAware activeAware = command as IActiveAware;
            return !monitorCommandActivity || activeAware == null || activeAware.IsActive;
        }

        protected virtual void OnCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private ICommand[] GetCommands()
        {
            lock (registeredCommands)
            {
                return registeredCommands.ToArray();
            }
        }

        private void OnRegisteredCommandChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}
