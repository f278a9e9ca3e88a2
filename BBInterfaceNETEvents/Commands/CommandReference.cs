/*
 * A freezable command that forwards CanExecute and Execute to whichever ICommand is stored in its
 * Command dependency property. Each time that property is set, OnCommandPropertyChanged moves the
 * CanExecuteChanged subscription from the old command to the new one. The new command's
 * notifications are then raised again with this wrapper as the sender. With no command set,
 * CanExecute returns true and Execute does nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;


namespace BBInterfaceNET.Events.Commands
{
    public class CommandReference : Freezable, ICommand
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandReference), new UIPropertyMetadata(null, OnCommandPropertyChanged));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Moves the CanExecuteChanged subscription from the old command to the new one, so only
        /// the current command raises this wrapper's event, to whoever subscribes to it at any time.
        /// </summary>
        private static void OnCommandPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // This cast succeeds because the callback is attached only through CommandProperty,
            // which this class registers.
            CommandReference commandReference = o as CommandReference;
            ICommand oldCommand = e.OldValue as ICommand;
            ICommand newCommand = e.NewValue as ICommand;

            if (oldCommand != null)
                oldCommand.CanExecuteChanged -= commandReference.OnCommandCanExecuteChanged;

            if (newCommand != null)
                newCommand.CanExecuteChanged += commandReference.OnCommandCanExecuteChanged;
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Copying the delegate before the check keeps a handler removed in between from
            // causing a call on null.
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, e);
        }

        public bool CanExecute(object parameter)
        {
            if (Command != null)
                return Command.CanExecute(parameter);
            // Reporting true with no command keeps bound controls enabled until a command is
            // assigned.
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            if (Command != null)
                Command.Execute(parameter);
        }

        protected override Freezable CreateInstanceCore()
        {
            // Freezable makes its clones through this method: it returns an empty instance, and
            // the copied property values are filled in afterwards.
            return new CommandReference();
        }
    }
}
