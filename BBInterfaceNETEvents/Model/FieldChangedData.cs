/*
 * Holds a change's previous and current values as untyped objects, which serve as the payload of
 * field-change events.
 */
namespace BBInterfaceNET.Events.Model
{
    public class FieldChangedData
    {
        object newVal;

        public object NewValue
        {
            get { return newVal; }
            set { newVal = value; }
        }
        object oldVal;

        public object OldValue
        {
            get { return oldVal; }
            set { oldVal = value; }
        }

    }
}
