/*
 * A Prism event that publishes a field's old and new values.
 */
using Microsoft.Practices.Prism.Events;
using BBInterfaceNET.Events.Model;

namespace BBInterfaceNET.Events
{
    public class FieldChangedEvent:CompositePresentationEvent<FieldChangedData>
    {

    }
}
