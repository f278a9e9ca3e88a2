/*
 * Model of a checkbox: a label, a checked state and the layout flags for width, read-only and
 * editability. Each flag raises a change notification through the inherited OnPropertyChanged only
 * when its value actually changes. The class joins the base Field XML round trip by overriding
 * GetXmlElement and FromXmlElement. Each override calls the base first, then adds or reads its own
 * attributes. Attributes missing from the element leave the current property values in place, so
 * field initializer defaults survive a load.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    /// <summary>
    /// Field that is used to display checkbox control. It has label and variable
    /// with boolean value.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CheckboxField : Field, IUseAllWidth, IReadOnly, IEditable
    {
        private bool useAllWidth;
        private string label;
        private bool chk;
        [DataMember]
        public string Label
        {
            get { return label; }
            set
            {
                // The equality check keeps repeated assignments of the same value from raising
                // PropertyChanged.
                if (label != value)
                {
                    label = value;
                    OnPropertyChanged("Label");
                }
            }
        }
        [DataMember]
        public bool Checked
        {
            get { return chk; }
            set
            {
                if (chk != value)
                {
                    chk = value;
                    OnPropertyChanged("Checked");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether field should use all width on the layout container
        /// </summary>
        [DataMember]
        public bool UseAllWidth
        {
            get { return useAllWidth; }
            set
            {
                if (useAllWidth != value)
                {
                    useAllWidth = value;
                    OnPropertyChanged("UseAllWidth");
                }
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
        /// Starts true, which is why GetXmlElement writes Editable only when it is false; an absent
        /// attribute on load leaves this default.
        /// </summary>
        private bool editable = true;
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

        protected override XElement GetXmlElement()
        {
            XElement elem = base.GetXmlElement();
            // A label that is null, empty or only whitespace is left out; otherwise it is stored
            // trimmed, so "  Yes " becomes "Yes".
            if(Label != null && Label.Trim().Length > 0) 
                elem.SetAttributeValue("Label", Label.Trim());
            // UseAllWidth and Checked are always written, while ReadOnly appears only when true
            // and Editable only when false, the values that differ from the field defaults.
            elem.SetAttributeValue("UseAllWidth", UseAllWidth);
            elem.SetAttributeValue("Checked", Checked); 
            if(ReadOnly)
                elem.SetAttributeValue("ReadOnly", ReadOnly);
            if(!Editable)
                elem.SetAttributeValue("Editable", Editable);
            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);
            // Each attribute is optional; FirstOrDefault yields null when it is absent and the
            // property keeps its value. The explicit bool casts use XML boolean parsing, accepting
            // true, false, 1 and 0, and throw FormatException on other text.
            XAttribute labelAttr = elem.Attributes("Label").FirstOrDefault();
            if (labelAttr != null) 
                Label = labelAttr.Value;
            XAttribute checkedAttr = elem.Attributes("Checked").FirstOrDefault();
            if (checkedAttr != null) 
                Checked = (bool)checkedAttr;
            XAttribute useAllWidthAttr = elem.Attributes("UseAllWidth").FirstOrDefault();
            if (useAllWidthAttr != null) 
                UseAllWidth = (bool)useAllWidthAttr;
            XAttribute readOnlyAttr = elem.Attributes("ReadOnly").FirstOrDefault();
            if (readOnlyAttr != null) 
                ReadOnly = (bool) readOnlyAttr;
            XAttribute editableAttr = elem.Attributes("Editable").FirstOrDefault();
            if (editableAttr != null) 
                Editable = (bool) editableAttr;
        }
    }
}
