using BaseTypesLib.Model;
using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>
	/// This class represents the current document being changed
	/// </summary>
    public class DocumentChangedEvent : CompositePresentationEvent<MainScreen>
    {
    }
}
