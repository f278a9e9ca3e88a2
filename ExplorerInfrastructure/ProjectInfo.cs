/*
 * One lazily created, process-wide ProjectInfo holds the current project's path and screen
 * settings. GetInstance creates it on first use, Clear discards it, and IsSet checks for it
 * without creating one.
 */
using System.Linq;
using System.Windows;

namespace ExplorerInfrastructure
{
    public class ProjectInfo
    {
        private static ProjectInfo instance = null; // makes ProjectInfo a singleton class

        private string path; // path from opened project folder
        private string osVersion;
        private int fontSize;
        /// <summary>
        /// Until set, the font size is 0 and the screen size is 0 by 0.
        /// </summary>
        private Size screenSize;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        public string OsVersion
        {
            get { return osVersion; }
            set { osVersion = value; }
        }
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        public Size ScreenSize
        {
            get { return screenSize; }
            set { screenSize = value; }
        }

        /// <summary>
        /// A private constructor forces all access through GetInstance.
        /// </summary>
        private ProjectInfo()
        {
        }

        /// <summary>
        /// A call after Clear returns a fresh object with default values.
        /// </summary>
        public static ProjectInfo GetInstance()
        {
            if (instance == null)
                instance = new ProjectInfo();

            return instance;
        }

        /// <summary>
        /// Callers still holding the old reference keep its values, because only the static field
        /// is reset.
        /// </summary>
        public static void Clear()
        {
            instance = null;
        }

        public static bool IsSet()
        {
            return instance != null;
        }
    }
}
