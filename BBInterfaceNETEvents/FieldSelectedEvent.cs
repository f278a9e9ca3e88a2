using BaseTypesLib.Model;
using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Events
{
    /// <summary>
	/// This class represents a field selected
	/// </summary>
    public class FieldSelectedEvent : CompositePresentationEvent<Field>
    {
    }
}
