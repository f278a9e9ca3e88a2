/*
 * Models a field that shows a bitmap with horizontal and vertical spacing, and carries those three
 * values through XML on top of what the base Field writes and reads. Each setter stores the value
 * and calls OnPropertyChanged only when it differs. Both XML methods call the base implementation
 * first, so the inherited attributes are handled before the bitmap ones.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Linq;

namespace BaseTypesLib.Model
{
    [DataContract( IsReference = true )]
    public class BitmapField : Field
    {
        public BitmapField( ) {
            // The field is created non-focusable through the inherited Focusable property.
            Focusable = false;
        }

        private int hSpace;
        [DataMember]
        public int HorizontalSpace {
            get { return hSpace; }
            set {
                if( !this.hSpace.Equals( value ) ) {
                    this.hSpace = value;
                    OnPropertyChanged( "HorizontalSpace" );
                }
            }
        }

        private int vSpace;
        [DataMember]
        public int VerticalSpace {
            get { return vSpace; }
            set {
                if( !this.vSpace.Equals( value ) ) {
                    this.vSpace = value;
                    OnPropertyChanged( "VerticalSpace" );
                }
            }
        }

        private string bitmap;
        [DataMember]
        public string Bitmap {
            get { return this.bitmap; }
            set {
                if( this.bitmap != value ) {
                    this.bitmap = value;
                    OnPropertyChanged( "Bitmap" );
                }
            }
        }

        protected override XElement GetXmlElement() {
            XElement elem = base.GetXmlElement();

            // Only positive spacing is written, so 0 and negative values are left out.
            // FromXmlElement keeps the current value when the attribute is absent, so a spacing of
            // -3 that is saved and then loaded into a new instance comes back as 0.
            if( this.VerticalSpace > 0 )
                elem.SetAttributeValue( "VerticalSpace", this.VerticalSpace );

            if( this.HorizontalSpace > 0 )
                elem.SetAttributeValue( "HorizontalSpace", this.HorizontalSpace );

            // Null or whitespace-only bitmap text is not written, and any other text is stored
            // trimmed, so " logo " comes back as "logo".
            if( this.Bitmap != null && this.Bitmap.Trim( ).Length > 0 )
                elem.SetAttributeValue( "Bitmap", this.Bitmap.Trim( ) );

            return elem;
        }

        protected override void FromXmlElement( XElement elem ) {
            base.FromXmlElement( elem );

            var attrBitmap = elem.Attributes( "Bitmap" ).FirstOrDefault( );
            if( attrBitmap != null )
                this.Bitmap = attrBitmap.Value;

            var attrHSpace = elem.Attributes( "HorizontalSpace" ).FirstOrDefault( );
            // The explicit int conversion parses the text as an XML integer and throws
            // FormatException for text that is not an integer.
            if( attrHSpace != null )
                this.HorizontalSpace = (int)attrHSpace;

            var attrVSpace = elem.Attributes( "VerticalSpace" ).FirstOrDefault( );
            if( attrVSpace != null )
                this.VerticalSpace = (int)attrVSpace;
        }
    }
}
