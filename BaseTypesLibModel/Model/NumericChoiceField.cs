/*
 * Extends ChoiceField with an integer range from Start to End and a step Increment. Each is a
 * notifying property that raises PropertyChanged only on a real change. Serialization adds these
 * three as attributes after the base ChoiceField element. Reading restores them after the base
 * data and the Label attribute.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace BaseTypesLib.Model
{
    /// <summary>
    /// Numeric choice field is used for numeric values. Choice from range (Start, End) incremented with Increment.
    /// It uses same control with same popup as ChoiceField so it inherits everything like region, success and
    /// other members.
    /// </summary>
    [DataContract(IsReference = true)]
    public class NumericChoiceField : ChoiceField
    {
        private int start;
        [DataMember] public int Start
        {
            get { return start; }
            set
            {
                if (start != value)
                {
                    start = value;

                    OnPropertyChanged("Start");
                }
            }
        }

        private int end;
        [DataMember] public int End
        {
            get { return end; }
            set
            {
                if (end != value)
                {
                    end = value;

                    OnPropertyChanged("End");
                }
            }
        }

        private int increment;
        [DataMember]
        public int Increment
        {
            get { return increment; }
            set
            {
                if (increment != value)
                {
                    increment = value;

                    OnPropertyChanged("Increment");
                }
            }
        }

        protected override XElement GetXmlElement()
        {
            XElement elem = base.GetXmlElement();
            // A negative Start or End and an Increment below 1 are not written, so after a load
            // they keep whatever value the loading instance already holds; for example, Start -5
            // is not restored.
            if (Start >= 0)
                elem.SetAttributeValue("Start", Start);
            if (End >= 0)
                elem.SetAttributeValue("End", End);
            if(Increment >= 1)
                elem.SetAttributeValue("Increment", Increment);

            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);
            // Label, a property inherited from ChoiceField, is taken from the Label attribute when
            // present and otherwise left unchanged.
            XAttribute labelAttr = elem.Attributes("Label").FirstOrDefault();
            if (labelAttr != null) 
                Label = labelAttr.Value;
            
            XAttribute startAttr = elem.Attributes("Start").FirstOrDefault();
            if (startAttr != null) 
                Start = (int) startAttr;
            XAttribute endAttr = elem.Attributes("End").FirstOrDefault();
            if (endAttr != null) 
                End = (int)endAttr;

            // As with Start and End, the int cast throws FormatException if the attribute text is
            // not an integer.
            XAttribute incrementAttr = elem.Attributes("Increment").FirstOrDefault();
            if (incrementAttr != null) 
                Increment = (int) incrementAttr;
        }
    }
}
