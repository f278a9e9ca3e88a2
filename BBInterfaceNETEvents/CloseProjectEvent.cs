using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>       
	/// This class represents a project being closed
	/// </summary>  
    public class CloseProjectEvent:CompositePresentationEvent<string>
    {
    }
}
