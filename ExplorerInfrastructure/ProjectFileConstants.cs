/*
 * Shared string constants for project files: the two file extensions and the names of the root,
 * the container, the file and folder entries, and the screen-settings entry.
 */
namespace ExplorerInfrastructure
{
    public class ProjectFileConstants
    {
        /// <summary>
        /// Project files use this extension, and files within a project use FILE_EXTENSION.
        /// </summary>
        public const string PROJECT_EXTENSION = ".bbpx";
        public const string FILE_EXTENSION = ".bbfx";

        public const string ROOT_NAME = "project";
        
        public const string FILES_CONTAINER_NAME = "files";
        public const string FILE_ENTRY_NAME = "file";
        public const string FOLDER_ENTRY_NAME = "folder";

        public const string NAME_ATTRIBUTE = "name";

        /// <summary>
        /// The screen entry holds the OS version, width, height and default font size.
        /// </summary>
        public const string SCREEN_TAG = "screen";
        public const string OS_VER_ATTR = "osVersion";
        public const string SCREEN_WIDTH_ATTR = "screenWidth";
        public const string SCREEN_HEIGHT_ATTR = "screenHeight";
        public const string FONT_SIZE_ATTR = "defaultFontSize";
    }
}
