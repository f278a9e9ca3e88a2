/*
 * Provides the shared state of text fields, namely text, label, and read-only and editable flags,
 * and adds them to the base Field's XML. The class is abstract and is used through subclasses such
 * as EditField. Label and Text are saved trimmed and only when not blank, ReadOnly only when true,
 * and Editable always. Loading assigns only the attributes present in the element.
 */
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Linq;
using System.Linq;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
	[DataContract(IsReference = true)]
	public abstract class TextField : Field, IEditable, IReadOnly
	{
		#region Private members

		/// <summary>
		/// readOnly also starts false, and an element lacking an Editable attribute therefore loads
		/// into a new instance as non-editable.
		/// </summary>
		private bool editable;
		private bool readOnly;
        private string label;
        private string text;

		#endregion

		#region Public properties

        [DataMember]
        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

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

		#endregion

        #region Protected methods

		/// <summary>
		/// Since Editable starts false, it is always written, so a field set editable loads
		/// editable again.
		/// </summary>
		protected override XElement GetXmlElement() {
			var elem = base.GetXmlElement( );

            if( this.Label != null && this.Label.Trim( ).Length > 0 )
                elem.SetAttributeValue( "Label", this.Label.Trim( ) );

            // Text is trimmed on save and blank text is dropped, so "  hi " reloads as "hi", and "
            // " reloads as null on a new instance.
            if( this.Text != null && this.Text.Trim( ).Length > 0 )
                elem.SetAttributeValue( "Text", this.Text.Trim( ) );

            // ReadOnly is written only when true. False is the starting value, so leaving it out
            // loses nothing.
            if (this.ReadOnly)
                elem.SetAttributeValue("ReadOnly", this.readOnly);

            elem.SetAttributeValue("Editable", this.editable);

			return elem;
		}

		protected override void FromXmlElement(XElement elem)
        {
			base.FromXmlElement( elem );

			var attrLabel		= elem.Attributes( "Label" ).FirstOrDefault( );
			if( attrLabel != null )
				this.Label		= attrLabel.Value;

			var attrText		= elem.Attributes( "Text" ).FirstOrDefault( );
			if( attrText != null )
				this.Text		= attrText.Value;

            var attrReadOnly = elem.Attributes("ReadOnly").FirstOrDefault();
            if (attrReadOnly != null)
                this.ReadOnly = (bool)attrReadOnly;

            var attrEditable = elem.Attributes("Editable").FirstOrDefault();
            // A loaded Editable overrides the false starting value. The explicit bool conversion
            // throws FormatException on text that is not an XML boolean.
            if (attrEditable != null)
                this.Editable = (bool)attrEditable;
		}

        #endregion
    }
}
