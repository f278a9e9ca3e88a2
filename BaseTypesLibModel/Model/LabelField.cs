using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    /// <summary>
    /// Label is field that can be used to display text in screen. Editing is not allowed. It is similar to TextField
    /// but it uses label side of the screen
    /// </summary>
    [DataContract(IsReference = true)]
    public class LabelField : Field, IUseAllWidth, IDrawStyle
    {
        private string text;
        
        public LabelField()
        {
            // Labels only display text, so they are kept out of focus navigation.
            this.Focusable = false;
        }

        /// <summary>
        /// Gets or sets text that is displayed in label
        /// </summary>
        [DataMember]
        public string Text
        {
            get { return text; }
            set
            {
                // Notifications fire only on a real change, so assigning the same text again does
                // not mark the form as edited.
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        private bool useAllWidth;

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

        protected override XElement GetXmlElement()
        {
            XElement elem = base.GetXmlElement();
            // Blank or whitespace-only text is left out of the XML, and saved text is trimmed, so
            // "  Hi " round-trips as "Hi".
            if (Text != null && Text.Trim().Length > 0) 
                elem.SetAttributeValue("Text", Text.Trim());
            // Only true is written; a missing attribute loads as the default false.
            if(UseAllWidth) 
                elem.SetAttributeValue("UseAllWidth", UseAllWidth);

            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);
            // Attributes that are absent leave the current property values untouched rather than
            // resetting them.
            XAttribute textAttr = elem.Attributes("Text").FirstOrDefault();
            if (textAttr != null) 
                Text = textAttr.Value;
            XAttribute allWidthAttr = elem.Attributes("UseAllWidth").FirstOrDefault();
            if (allWidthAttr != null)
                UseAllWidth = (bool)allWidthAttr;
        }
    }
}
