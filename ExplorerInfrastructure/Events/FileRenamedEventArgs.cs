/*
 * Event data for a rename, carrying the path before and after the rename so handlers can update
 * both.
 */
using System;

namespace ExplorerInfrastructure.Events
{
    public class FileRenamedEventArgs : EventArgs
    {
        private string oldPath;
        private string newPath;

        /// <summary>
        /// Both paths are stored as given, and neither is checked for null.
        /// </summary>
        public FileRenamedEventArgs(string oldPath, string newPath)
		{
			this.oldPath = oldPath;
			this.newPath = newPath;
		}

        public string OldPath
        {
            get
            {
                return oldPath;
            }
        }

        public string NewPath
        {
            get
            {
                return newPath;
            }
        }
    }
}
