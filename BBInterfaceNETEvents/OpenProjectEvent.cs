using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>       
	/// This class represents a project being opened
	/// </summary>  
    public class OpenProjectEvent: CompositePresentationEvent<string>
    {

    }
}
