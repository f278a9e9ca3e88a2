using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>
	/// This class represents a file being created
	/// </summary>
    public class FileCreatedEvent:CompositePresentationEvent<string>
    {
        
    }
}
