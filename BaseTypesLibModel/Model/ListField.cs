/*
 * Holds the MultiSelect and NoAltedUpDown flags shared by list fields and adds them to the base
 * Field's XML. The class is abstract, so subclasses such as CustomListField call these overrides
 * first and then append their own attributes.
 */
using System.Xml.Linq;
using System.Linq;
using System.Runtime.Serialization;
using BaseTypesLib.Interfaces;

namespace BaseTypesLib.Model
{
    [DataContract(IsReference = true)]
    public abstract class ListField : Field
    {
        #region Private members

        /// <summary>
        /// Both fields have no access modifier and so are private, and both start false.
        /// </summary>
        bool multiSelect = false;
        bool noAltedUpDown = false;

        #endregion

        #region Public properties

        [DataMember]
        public bool MultiSelect
        {
            get { return multiSelect; }
            set
            {
                if (multiSelect != value)
                {
                    multiSelect = value;
                    OnPropertyChanged("MultiSelect");

                }
            }
        }

        [DataMember]
        public bool NoAltedUpDown
        {
            get { return noAltedUpDown; }
            set {
                if( noAltedUpDown != value ) {
                    noAltedUpDown = value;
                    OnPropertyChanged( "NoAltedUpDown" );
                }
            }
        }

        #endregion

        #region Protected methods

        protected override XElement GetXmlElement()
        {
            XElement elem = base.GetXmlElement();

            // Each flag is written only when true, so a list with both flags false adds no
            // attributes. Loading such an element leaves the current values unchanged, which are
            // false on a new instance.
            if (this.MultiSelect)
                elem.SetAttributeValue("MultiSelect", this.MultiSelect);

            if (this.NoAltedUpDown)
                elem.SetAttributeValue("NoAltedUpDown", this.NoAltedUpDown);

            return elem;
        }

        protected override void FromXmlElement( XElement elem ) {
            base.FromXmlElement( elem );

            var attrMultiSel = elem.Attributes( "MultiSelect" ).FirstOrDefault( );
            if( attrMultiSel != null )
                this.MultiSelect = (bool)attrMultiSel;

            var attrNoAltUpDn = elem.Attributes( "NoAltedUpDown" ).FirstOrDefault( );
            if( attrNoAltUpDn != null )
                this.NoAltedUpDown = (bool)attrNoAltUpDn;
        }

        #endregion

        #region Constructors

        protected ListField() : base() { }
        #endregion
    }
}
