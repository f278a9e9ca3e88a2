using Microsoft.Practices.Prism.Events;
using ExplorerInfrastructure;

namespace BBInterfaceNET.Events
{
    /// <summary>       
	/// This class represents a new project being created
	/// </summary>  
    public class NewProjectEvent: CompositePresentationEvent<ProjectInfo>
    {
    }
}
