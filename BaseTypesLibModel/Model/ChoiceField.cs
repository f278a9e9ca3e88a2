/*
 * Provides the shared state of choice-style fields: a label, a selected index, and read-only and
 * editable flags, serialized to XML on top of the base Field. The class is abstract, so a concrete
 * subclass supplies the choices themselves and extends both XML methods, calling these first.
 * Setters call OnPropertyChanged only when the value differs, and loading changes only the
 * properties whose attributes are present.
 */
using System.Xml.Linq;
using System.Linq;
using System.Runtime.Serialization;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    [DataContract(IsReference = true)]
    public abstract class ChoiceField : Field, IEditable, IReadOnly
    {
        private bool readOnly = false;
        [DataMember] public bool ReadOnly {
            get { return this.readOnly; }
            set {
                if ( !this.readOnly.Equals( value ) ) {
                    this.readOnly = value;
                    OnPropertyChanged( "ReadOnly" );
                }
            }
        }

        private bool editable = true;
        [DataMember] public bool Editable {
            get { return this.editable; }
            set {
                if ( !this.editable.Equals( value ) ) {
                    this.editable = value;
                    OnPropertyChanged( "Editable" );
                }
            }
        }

        private string label;
        [DataMember] public string Label {
            get { return label; }
            set {
                if( this.label != value ) {
                    this.label = value;
                    OnPropertyChanged( "Label" );
                }
            }
        }

        /// <summary>
        /// No bounds are enforced here, so any int, including a negative value or one past the last
        /// choice, is stored and serialized as given.
        /// </summary>
        private int selIdx;
        [DataMember] public int SelectedIndex {
            get { return selIdx; }
            set {
                if( this.selIdx != value ) {
                    this.selIdx = value;
                    OnPropertyChanged( "SelectedIndex" );
                }
            }
        }

        protected override XElement GetXmlElement() {
            XElement elem = base.GetXmlElement();

            // A null or whitespace-only label is left out, and any other label is saved trimmed.
            if( this.Label != null && this.Label.Trim( ).Length > 0 )
                elem.SetAttributeValue( "Label", this.Label.Trim( ) );

            // The default index 0 is left out; a negative index means no selection and is kept.
            if( this.SelectedIndex != 0 )
                elem.SetAttributeValue( "SelectedIndex", this.SelectedIndex );

            // ReadOnly is written only when true and Editable only when false, matching the field
            // initializers, so default flags leave no attributes.
            if( this.ReadOnly )
                elem.SetAttributeValue( "ReadOnly", this.readOnly );

            if( !this.Editable )
                elem.SetAttributeValue( "Editable", this.editable );

            return elem;
        }

        protected override void FromXmlElement( XElement elem ) {
            base.FromXmlElement( elem );

            var attrLabel = elem.Attributes( "Label" ).FirstOrDefault( );
            if( attrLabel != null )
                this.Label = attrLabel.Value;

            var attrSelIndex = elem.Attributes( "SelectedIndex" ).FirstOrDefault( );
            // The index is parsed with the explicit int conversion, which throws FormatException
            // on text that is not an integer.
            if( attrSelIndex != null )
                this.SelectedIndex = (int)attrSelIndex;

            var attrReadOnly = elem.Attributes( "ReadOnly" ).FirstOrDefault( );
            if( attrReadOnly != null )
                this.ReadOnly = (bool)attrReadOnly;

            var attrEditable = elem.Attributes( "Editable" ).FirstOrDefault( );
            if( attrEditable != null )
                this.Editable = (bool)attrEditable;
        }
    }
}
