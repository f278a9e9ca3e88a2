using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>
    /// Payload of FileRenamedEvent; both paths are needed so subscribers can find the entry under
    /// the old path.
    /// </summary>
    public class FileDataInfo
    {
        /// <summary>
        /// File old path
        /// </summary>
        public string OldPath { get; set; }

        /// <summary>
        /// File new path
        /// </summary>
        public string NewPath { get; set; }
        
    }

    /// <summary>
	/// This class represents a file being renamed
	/// </summary>
    public class FileRenamedEvent : CompositePresentationEvent<FileDataInfo>
    {
        
    }
}
