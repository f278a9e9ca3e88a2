using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>
	/// This class represents a file being opened.
	/// </summary>
    public class FileOpenedEvent:CompositePresentationEvent<string>
    {            
        
    } 
}
