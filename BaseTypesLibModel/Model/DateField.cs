/*
 * Models a date or time entry field with a label, a DateTime value, a display mode, separate date
 * and time formats, and read-only and editable flags, all carried through XML after the base
 * Field's attributes. A new instance starts at the current local time in Date mode with short
 * formats. GetXmlElement always writes the date, mode and both formats, but writes the flags only
 * when they differ from their defaults and the label only when it is not blank. FromXmlElement
 * assigns only what the element carries, so any missing attribute keeps the constructor's value.
 * Each setter calls OnPropertyChanged only when the value really changes.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Runtime.Serialization;
using BaseTypesControlLib.Controls;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    [DataContract( IsReference = true )]
    public class DateField : Field, IEditable, IReadOnly, IDrawStyle
    {
        public DateField() {
            // Date and Mode are set on their backing fields, so no change notification is raised
            // for them. The two formats go through their setters, which notify only if Short
            // differs from the enum's default value.
            this.date = DateTime.Now;
            this.mode = DateFieldMode.Date;
            this.TimeFormat = BaseTypesControlLib.Controls.TimeFormat.Short;
            this.DateFormat = BaseTypesControlLib.Controls.DateFormat.Short;
        }

        private string label;
        [DataMember]
        public string Label {
            get { return this.label; }
            set {
                if( this.label != value ) {
                    this.label = value;
                    OnPropertyChanged( "Label" );
                }
            }
        }

        private bool readOnly = false;
        [DataMember]
        public bool ReadOnly {
            get { return this.readOnly; }
            set {
                if( !this.readOnly.Equals( value ) ) {
                    this.readOnly = value;
                    OnPropertyChanged( "ReadOnly" );
                }
            }
        }

        private bool editable = true;
        [DataMember]
        public bool Editable {
            get { return this.editable; }
            set {
                if( !this.editable.Equals( value ) ) {
                    this.editable = value;
                    OnPropertyChanged( "Editable" );
                }
            }
        }

        /// <summary>
        /// The constructor fills this with DateTime.Now, so an element without a Date attribute
        /// loads as the moment the instance was created rather than a fixed date.
        /// </summary>
        private DateTime date;
        [DataMember]
        public DateTime Date {
            get { return this.date; }
            set {
                if( this.date != value ) {
                    this.date = value;
                    OnPropertyChanged( "Date" );
                }
            }
        }

        private DateFieldMode mode;
        [DataMember]
        public DateFieldMode Mode {
            get { return this.mode; }
            set {
                if( this.mode != value ) {
                    this.mode = value;
                    OnPropertyChanged( "Mode" );
                }
            }
        }

        private TimeFormat tformat;
        [DataMember]
        public TimeFormat TimeFormat {
            get { return this.tformat; }
            set {
                if( this.tformat != value ) {
                    this.tformat = value;
                    OnPropertyChanged( "TimeFormat" );
                }
            }
        }

        private DateFormat dformat;
        [DataMember]
        public DateFormat DateFormat {
            get { return this.dformat; }
            set {
                if( this.dformat != value ) {
                    this.dformat = value;
                    OnPropertyChanged( "DateFormat" );
                }
            }
        }

        protected override XElement GetXmlElement() {
            var elem = base.GetXmlElement();

            if( this.Label != null && this.Label.Trim( ).Length > 0 )
                elem.SetAttributeValue( "Label", this.Label.Trim( ) );

            // The date is written in XML date-time form, keeping its DateTimeKind. It is read back
            // with the explicit DateTime conversion, which throws FormatException on text it
            // cannot parse.
            elem.SetAttributeValue( "Date", this.Date );
            // Enums are written as their member names, for example Mode="Date" for a new instance,
            // and each is parsed back by name with Enum.Parse.
            elem.SetAttributeValue( "Mode", this.Mode );
            elem.SetAttributeValue( "DateFormat", this.DateFormat );
            elem.SetAttributeValue( "TimeFormat", this.TimeFormat );

            // ReadOnly false and Editable true are the defaults, and flags holding them are left
            // out.
            if( this.ReadOnly )
                elem.SetAttributeValue( "ReadOnly", this.ReadOnly );

            if( !this.Editable )
                elem.SetAttributeValue( "Editable", this.Editable );

            return elem;
        }

        protected override void FromXmlElement( XElement elem ) {
            base.FromXmlElement( elem );

            var attrLabel = elem.Attributes( "Label" ).FirstOrDefault( );
            if( attrLabel != null )
                this.Label = attrLabel.Value;

            var attrDate = elem.Attributes( "Date" ).FirstOrDefault( );
            if( attrDate != null )
                this.Date = (DateTime)attrDate;

            var attrMode = elem.Attributes( "Mode" ).FirstOrDefault( );
            // An unknown mode name makes Enum.Parse throw ArgumentException, which stops the load
            // after Label and Date have already been applied.
            if( attrMode != null )
                Mode = (DateFieldMode)Enum.Parse( typeof( DateFieldMode ), attrMode.Value );

            var attrDFormat = elem.Attributes( "DateFormat" ).FirstOrDefault( );
            if( attrDFormat != null )
                DateFormat = (DateFormat)Enum.Parse( typeof( DateFormat ), attrDFormat.Value );

            var attrTFormat = elem.Attributes( "TimeFormat" ).FirstOrDefault( );
            if( attrTFormat != null )
                TimeFormat = (TimeFormat)Enum.Parse( typeof( TimeFormat ), attrTFormat.Value );

            var attrReadOnly = elem.Attributes( "ReadOnly" ).FirstOrDefault( );
            if( attrReadOnly != null )
                this.ReadOnly = (bool)attrReadOnly;

            var attrEditable = elem.Attributes( "Editable" ).FirstOrDefault( );
            if( attrEditable != null )
                this.Editable = (bool)attrEditable;
        }
    }
}
