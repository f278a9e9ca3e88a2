using Microsoft.Practices.Prism.Events;


namespace BBInterfaceNET.Events
{
    /// <summary>
	/// This class represents a file has been deleted
	/// </summary>
    public class FileDeletedEvent : CompositePresentationEvent<string>
    {

    }
}
