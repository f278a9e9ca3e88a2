/*
 * Models a clickable field with a label and flags for click consumption, never-dirty, read-only
 * and editable states, and maps them to and from XML attributes after the base Field's own.
 * Setters call OnPropertyChanged only on an actual change. Writing leaves out ReadOnly and
 * Editable when they hold their defaults but always writes ConsumeClick and NeverDirty. Reading
 * sets only the properties whose attributes are present, so absent ones keep the values the
 * instance already has.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Linq;
using BaseTypesControlLib.Controls;
using BaseTypesLib.Interfaces;
using System.Linq;

namespace BaseTypesLib.Model
{
	[DataContract(IsReference = true)]
	public class ButtonField : Field, IDrawStyle, IReadOnly, IEditable
	{
		#region Private members

        private string label;
        private bool consumeClick = false;
		private bool neverDirty = false;
        /// <summary>
        /// These defaults match what GetXmlElement leaves out: readOnly false and editable true are
        /// never written, so an element without those attributes loads back to these values on a
        /// fresh instance.
        /// </summary>
        private bool readOnly = false;
        private bool editable = true;

		#endregion

		#region Public properties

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
		public bool ConsumeClick {
			get { return consumeClick; }
			set {
				if( consumeClick != value ) {
					consumeClick = value;
					OnPropertyChanged( "ConsumeClick" );
				}
			}
		}

		[DataMember]
		public bool NeverDirty {
			get { return neverDirty; }
			set {
				if( neverDirty != value ) {
					neverDirty = value;
					OnPropertyChanged( "NeverDirty" );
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

		protected override XElement GetXmlElement() {
			var elem = base.GetXmlElement( );

            if( this.Label != null && this.Label.Trim( ).Length > 0 )
                elem.SetAttributeValue( "Label", this.Label.Trim( ) );

			// These two are written even when false, as "true" or "false" text, so every saved
			// element carries them.
			elem.SetAttributeValue( "ConsumeClick", this.ConsumeClick );
            elem.SetAttributeValue("NeverDirty", this.NeverDirty);

            if (this.ReadOnly)
                elem.SetAttributeValue("ReadOnly", this.readOnly);

            // Editable is written only when false, so setting Editable to false gives
            // Editable="false". True is the default and is left out.
            if (!this.Editable)
                elem.SetAttributeValue("Editable", this.editable);

			return elem;
		}

		protected override void FromXmlElement(XElement elem)
        {
			base.FromXmlElement( elem );

			var attrLabel		= elem.Attributes( "Label" ).FirstOrDefault( );
			if( attrLabel != null )
				this.Label		= attrLabel.Value;

			var attrClick		= elem.Attributes( "ConsumeClick" ).FirstOrDefault( );
			// The explicit bool conversion accepts XML boolean text such as true, false, 1 or 0,
			// and throws FormatException otherwise.
			if( attrClick != null )
				this.ConsumeClick	= (bool)attrClick;

			var attrNeverDirty	= elem.Attributes( "NeverDirty" ).FirstOrDefault( );
			if( attrNeverDirty != null )
				this.NeverDirty = (bool)attrNeverDirty;

            var attrReadOnly = elem.Attributes("ReadOnly").FirstOrDefault();
            if (attrReadOnly != null)
                this.ReadOnly = (bool)attrReadOnly;

            var attrEditable = elem.Attributes("Editable").FirstOrDefault();
            if (attrEditable != null)
                this.Editable = (bool)attrEditable;
		}

		#endregion

		#region Constructor

		public ButtonField()
			: base()
		{ }

		#endregion
	}
}
