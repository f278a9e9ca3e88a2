using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace BBInterfaceNET.Events.Commands
{
    /// <summary>
    /// This class represents a custom composite command
    /// </summary>
    public class CustomCompositeCommand : Microsoft.Practices.Prism.Commands.CompositeCommand
    {
        /// <summary>
        /// This constructor ignores the aggregated commands' activity
        /// </summary>
        public CustomCompositeCommand()
        {
        }
        /// <summary>
        /// This constructor keeps track of the aggregated commands' activity
        /// </summary>
        public CustomCompositeCommand(bool monitorCommandActivity)
            : base(monitorCommandActivity)
        {
        }

        /// <summary>
        /// This function checks whether any registered command can be executed - it returns
        /// true if at least one command can be executed
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            // Unlike the base CompositeCommand, which requires every active command to be
            // executable, this returns true when at least one is.
            bool canExecute=false;
            ICommand[] commandList;
            // The list is copied under the lock so a command registering or unregistering during
            // the checks cannot change the loop.
            lock (RegisteredCommands)
            {
                commandList = RegisteredCommands.ToArray();
            }

            foreach (ICommand command in commandList)
            {
                // ShouldExecute filters out inactive commands when activity monitoring is on; with
                // no registered commands the result is false.
                if (ShouldExecute(command))
                {
                    if (command.CanExecute(parameter))
                    {
                        canExecute = true;
                    }
                }
            }
            return canExecute;
        }

    }
}
