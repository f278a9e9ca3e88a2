/*
 * Event data that carries the single file path an item event refers to.
 */
using System;

namespace ExplorerInfrastructure.Events
{
    public class FileEventArgs : EventArgs
    {
        private string filePath;

        public FileEventArgs(string filePath)
		{
            this.filePath = filePath;
		}

        public string FilePath
        {
            get
            {
                return filePath;
            }
        }
    }
}
