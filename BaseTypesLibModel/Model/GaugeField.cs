/*
 * Model of a progress gauge with an optional label, display flags, an integer range and a current
 * value, from which PercentValue is computed on demand. Minimum, Maximum and Value each raise a
 * notification for PercentValue as well as for themselves, so bound views refresh the derived
 * percentage whenever any input changes. GetXmlElement extends the base Field element with the
 * gauge attributes. FromXmlElement reads back whichever of them are present and leaves the rest
 * untouched.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    /// <summary>
    /// Field that displays progress bar. Progress bar can have label that will be aligned to left or right side of it.
    /// Progress indicator can display current progress as percent value instead of just indeterminate oscillating.
    /// It is possible to ask it to not show percent values/fill as text on progress bar indicator.
    /// Progress bar has minimum and maximum value as well as current value that is used to calculate current progress.
    /// This field is read-only and editable intentionally has no functionality.
    /// </summary>
    [DataContract(IsReference = true)]
    public class GaugeField : Field, IEditable, IReadOnly
    {
        private bool labelAsProgress;
        private bool noText;
        private bool percent;
        private int min;
        private int max;
        private int val;
        private string label;

        [DataMember]
        public string Label
        {
            get { return label; }
            set
            {
                if (label != value)
                {
                    label = value;
                    OnPropertyChanged("Label");
                }
            }
        }

        [DataMember]
        public bool Percent
        {
            get { return percent; }
            set
            {
                if (percent != value)
                {
                    percent = value;
                    OnPropertyChanged("Percent");
                }
            }
        }

        [DataMember]
        public bool NoText
        {
            get { return noText; }
            set
            {
                if (noText != value)
                {
                    noText = value;
                    OnPropertyChanged("NoText");
                }
            }
        }

        [DataMember]
        public bool LabelAsProgress
        {
            get { return labelAsProgress; }
            set
            {
                if (labelAsProgress != value)
                {
                    labelAsProgress = value;
                    OnPropertyChanged("LabelAsProgress");
                }
            }
        }

        [DataMember]
        public int Minimum
        {
            get { return min; }
            set
            {
                if (min != value)
                {
                    min = value;
                    OnPropertyChanged("Minimum");
                    // PercentValue depends on Minimum, so its listeners are told to re-read it
                    // too; Maximum and Value do the same.
                    OnPropertyChanged("PercentValue");
                }
            }
        }
        [DataMember]
        public int Maximum
        {
            get { return max; }
            set
            {
                if (max != value)
                {
                    max = value;
                    OnPropertyChanged("Maximum");
                    OnPropertyChanged("PercentValue");
                }
            }
        }
        [DataMember]
        public int Value
        {
            get { return val; }
            set
            {
                if (val != value)
                {
                    val = value;
                    OnPropertyChanged("Value");
                    OnPropertyChanged("PercentValue");
                }
            }
        }
        /// <summary>
        /// Hidden from property grids because it is derived and has no setter.
        /// </summary>
        [Browsable(false)]
        public int PercentValue
        {
            get
            {
                // Equal bounds would divide by zero, so the result is 0 then. Otherwise integer
                // division truncates toward zero: Minimum 10, Maximum 30, Value 15 gives
                // (5*100)/20 = 25, and Value 17 gives 700/20 = 35. No clamping is done, so Value
                // 40 in that range gives 150 and Value 5 gives -25.
                if (min == max)
                    return 0;
                else
                    return ((val - min) * 100)/(max - min);
            }
        }

        private bool readOnly;
        [DataMember]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                    OnPropertyChanged("ReadOnly");
                }
            }
        }

        /// <summary>
        /// Unlike CheckboxField, this starts false, so GetXmlElement always writes the attribute
        /// and a gauge set editable loads editable again.
        /// </summary>
        private bool editable;
        [DataMember]
        public bool Editable
        {
            get { return editable; }
            set
            {
                if (editable != value)
                {
                    editable = value;
                    OnPropertyChanged("Editable");
                }
            }
        }

        /// <summary>
        /// Minimum, Maximum and Value are always written so the range round-trips. The flags are
        /// written only when true, and Editable always.
        /// </summary>
        protected override XElement GetXmlElement()
        {
            XElement elem = base.GetXmlElement();
            // Whitespace-only labels are dropped and others stored trimmed, as in CheckboxField.
            if (Label != null && Label.Trim().Length > 0) 
                elem.SetAttributeValue("Label", Label.Trim());
            // Because these flags are omitted when false, loading into a gauge whose flag is
            // already true keeps it true.
            if(NoText)
                elem.SetAttributeValue("NoText", NoText);
            if (LabelAsProgress) 
                elem.SetAttributeValue("LabelAsProgress", LabelAsProgress);
            if(Percent) 
                elem.SetAttributeValue("Percent", Percent);
            elem.SetAttributeValue("Minimum", Minimum);
            elem.SetAttributeValue("Maximum", Maximum);
            elem.SetAttributeValue("Value", Value);

            if (ReadOnly)
                elem.SetAttributeValue("ReadOnly", ReadOnly);
            elem.SetAttributeValue("Editable", Editable);
            
            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            // Base properties are restored first, then the gauge attributes; every value goes
            // through its property setter, so a load raises the same change notifications as
            // manual edits wherever values differ.
            base.FromXmlElement(elem);
            XAttribute labelAttr = elem.Attributes("Label").FirstOrDefault();
            if (labelAttr != null) 
                Label = labelAttr.Value;
            
            // Minimum, Maximum and Value are applied one after another without checks, so
            // PercentValue may be notified with an intermediate range, such as a new Minimum
            // paired with the old Maximum. The int casts throw FormatException on non-integer
            // text.
            XAttribute minAttr = elem.Attributes("Minimum").FirstOrDefault();
            if (minAttr != null) 
                Minimum = (int) minAttr;
            XAttribute maxAttr = elem.Attributes("Maximum").FirstOrDefault();
            if (maxAttr != null) 
                Maximum = (int)maxAttr;
            XAttribute valAttr = elem.Attributes("Value").FirstOrDefault();
            if (valAttr != null) 
                Value = (int)valAttr;
            XAttribute percentAttr = elem.Attributes("Percent").FirstOrDefault();
            if (percentAttr != null) 
                Percent = (bool)percentAttr;
            XAttribute textAttr = elem.Attributes("NoText").FirstOrDefault();
            if (textAttr != null) 
                NoText = (bool)textAttr;
            XAttribute progressAttr = elem.Attributes("LabelAsProgress").FirstOrDefault();
            if (progressAttr != null) 
                LabelAsProgress = (bool)progressAttr;

            XAttribute readOnlyAttr = elem.Attributes("ReadOnly").FirstOrDefault();
            if (readOnlyAttr != null)
                ReadOnly = (bool)readOnlyAttr;
            XAttribute editableAttr = elem.Attributes("Editable").FirstOrDefault();
            if (editableAttr != null)
                Editable = (bool)editableAttr;
        }
    }
}
