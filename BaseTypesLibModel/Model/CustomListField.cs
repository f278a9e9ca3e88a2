/*
 * Models a list field whose list type and item type are chosen as enums, starting as a custom
 * list, and adds both to the XML that ListField and Field produce. Both values are always written
 * as enum member names and parsed back by name.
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
	public class CustomListField : ListField
	{
        #region Constructor

        public CustomListField() : base()
        {
            // This is set through the property, so OnPropertyChanged fires here whenever Custom is
            // not the enum's default value.
            ListType = ListType.Custom;
        }
        #endregion

        #region Public properties

        private ListItemType itemType;
        [DataMember]
        public ListItemType ItemType
        {
            get { return itemType; }
            set 
            {
                if (itemType != value)
                {
                    itemType = value;
                    OnPropertyChanged("ItemType");
                }
            }
        }

        private ListType listType;
        [DataMember]
        public ListType ListType
        {
            get { return listType; }    
            set 
            { 
                if( listType != value ) {
                    listType = value;
                    OnPropertyChanged( "ListType" );
                }
            }
        }
        #endregion

        #region Protected methods

        protected override XElement GetXmlElement() {
            var elem = base.GetXmlElement( );
            // The item type is stored under the attribute name ListItemType, not ItemType, and
            // FromXmlElement reads that same name.
            elem.SetAttributeValue( "ListItemType", ItemType );
            elem.SetAttributeValue( "ListType", ListType );

            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);

            var attrLstItemType = elem.Attributes("ListItemType").FirstOrDefault();
            if (attrLstItemType != null)
                this.ItemType = (ListItemType)Enum.Parse(typeof(ListItemType), attrLstItemType.Value);

            var attrLstType = elem.Attributes("ListType").FirstOrDefault();
            if (attrLstType != null)
                this.ListType = (ListType)Enum.Parse(typeof(ListType), attrLstType.Value);
        }

        #endregion
    }
}
