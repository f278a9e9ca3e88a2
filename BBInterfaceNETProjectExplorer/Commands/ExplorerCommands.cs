/*
 * Holds six process-wide Prism CompositeCommand instances for the explorer's new file, existing
 * file, open file, new directory, delete and rename actions. Separate parts of the program can
 * register handlers against one shared command and invoke it from one place.
 */
using Microsoft.Practices.Prism.Commands;

namespace BBInterfaceNET.ProjectExplorer.Commands
{
    /// <summary>
    ///     Commands used in the BuildingBlock explorer, including composite commands
    /// </summary>
    internal static class ExplorerCommands
    {
        /// <summary>
        /// Each command is created once, when the class is first used. Its getter returns that same
        /// instance every time, so child commands registered through it accumulate for the life of
        /// the process.
        /// </summary>
        private static CompositeCommand newFileCmd = new CompositeCommand();
        public static CompositeCommand NewFileCommand
        {
            get
            {
                return newFileCmd;
            }

        }

        private static CompositeCommand existingFileCmd = new CompositeCommand();
        public static CompositeCommand ExistingFileCommand
        {
            get
            {
                return existingFileCmd;
            }

        }

        private static CompositeCommand openFileCmd = new CompositeCommand();
        public static CompositeCommand OpenFileCommand
        {
            get
            {
                return openFileCmd;
            }

        }

        private static CompositeCommand newDirCmd = new CompositeCommand();
        public static CompositeCommand NewDirectoryCommand
        {
            get
            {
                return newDirCmd;
            }

        }

        private static CompositeCommand deleteCmd = new CompositeCommand();
        public static CompositeCommand DeleteCommand
        {
            get
            {
                return deleteCmd;
            }

        }

        private static CompositeCommand renameCmd = new CompositeCommand();
        public static CompositeCommand RenameCommand
        {
            get
            {
                return renameCmd;
            }
        }
        
        
    }
}
