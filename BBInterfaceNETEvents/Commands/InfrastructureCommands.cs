using System.Linq;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace BBInterfaceNET.Events.Commands
{
    /// <summary>
    /// This class represents the commands from the 
    /// infrastructure
    /// </summary>
    public static class InfrastructureCommands
    {
        /// <summary>
        /// Save all is enabled when any registered editor can save.
        /// </summary>
        private static CompositeCommand saveAllCmd= new CustomCompositeCommand();
        /// <summary>
        /// Save considers only active commands, so it targets the active editor rather than every
        /// open one.
        /// </summary>
        private static CompositeCommand saveCmd = new CustomCompositeCommand(true);
        /// <summary>
        /// Shutdown keeps the base rule: every registered command must allow it.
        /// </summary>
        private static CompositeCommand shutdownCmd = new CompositeCommand();
        
        /// <summary>
        /// this command is invoked when a save all command is triggered
        /// </summary>
        public static CompositeCommand SaveAllCommand
        {
            get { return saveAllCmd; }
        }

        /// <summary>
        /// this command is invoked when a save command is triggered
        /// </summary>
        public static CompositeCommand SaveCommand
        {
            get { return saveCmd; }
        }
        
        /// <summary>
        /// this command is invoked when a quit command is triggered
        /// </summary>
        public static CompositeCommand ShutdownCommand
        {
            get { return shutdownCmd; }
        }
         
    }
}
