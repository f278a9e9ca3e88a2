/*
 * Models a radio button field with a label, a group name, a selected state, a full-width flag, and
 * read-only and editable flags, and writes and reads them as XML attributes on top of the base
 * Field. Setters store a value and call OnPropertyChanged only when it differs. GetXmlElement
 * always writes UseAllWidth and Selected, writes Label and GroupName trimmed and only when they
 * are not blank, and writes the flags only when they differ from their defaults. FromXmlElement
 * reads them back.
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
	public class RadioButtonField : Field, IUseAllWidth, IReadOnly, IEditable
	{
		#region Private members

        /// <summary>
        /// useAllWidth and selected start false, while readOnly false and editable true are the
        /// defaults that GetXmlElement leaves out.
        /// </summary>
        private bool useAllWidth;
        private string label;
        private string groupName;
        private bool selected;
        private bool readOnly = false;
        private bool editable = true;

		#endregion

		#region Public properties

		[DataMember]
		public string GroupName {
			get { return groupName; }
			set {
				if( groupName != value ) {
					groupName = value;
					OnPropertyChanged( "GroupName" );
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
		public bool Selected {
			get { return selected; }
			set {
				if( selected != value ) {
					selected = value;
					OnPropertyChanged( "Selected" );
				}
			}
		}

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

            // A null, empty or whitespace-only group name is not written, so after saving and
            // loading into a new instance it comes back as null. A group name of " A " is saved as
            // "A".
            if( this.GroupName != null && this.GroupName.Trim( ).Length > 0 )
                elem.SetAttributeValue( "GroupName", this.GroupName.Trim( ) );

            // These are written even when false, so every element this method produces carries
            // both attributes, and loading that output always sets them.
            elem.SetAttributeValue("UseAllWidth", this.UseAllWidth);
            elem.SetAttributeValue( "Selected", this.Selected );

            // ReadOnly is written only when true, and Editable only when false.
            if (this.ReadOnly)
                elem.SetAttributeValue("ReadOnly", this.readOnly);

            if (!this.Editable)
                elem.SetAttributeValue("Editable", this.editable);

			return elem;
		}

		/// <summary>
		/// Missing attributes leave the current values.
		/// </summary>
		protected override void FromXmlElement(XElement elem)
        {
			base.FromXmlElement( elem );

			var attrLabel		= elem.Attributes( "Label" ).FirstOrDefault( );
			if( attrLabel != null )
				this.Label		= attrLabel.Value;

			var attrGroupName	= elem.Attributes( "GroupName" ).FirstOrDefault( );
			// The group name is taken as written, without trimming, so padding added by editing
			// the XML by hand is kept.
			if( attrGroupName != null )
				this.GroupName	= attrGroupName.Value;

			var attrSelected		= elem.Attributes( "Selected" ).FirstOrDefault( );
			if( attrSelected != null )
				this.Selected = (bool)attrSelected;

			var attrUseAllWidth	= elem.Attributes( "UseAllWidth" ).FirstOrDefault( );
			// The explicit bool conversions throw FormatException for text that is not an XML
			// boolean, and any properties already read stay set.
			if( attrUseAllWidth != null )
				this.UseAllWidth = (bool)attrUseAllWidth;

            var attrReadOnly = elem.Attributes("ReadOnly").FirstOrDefault();
            if (attrReadOnly != null)
                this.ReadOnly = (bool)attrReadOnly;

            var attrEditable = elem.Attributes("Editable").FirstOrDefault();
            if (attrEditable != null)
                this.Editable = (bool)attrEditable;
		}

		#endregion

		#region Constructor

		public RadioButtonField()
			: base()
		{ }

		#endregion
	}
}
