/*
 * Stores a single-colour background and persists its Color as one XML attribute. The colour is
 * written as its #AARRGGBB text and parsed back with ColorConverter.
 */
using System.Linq;
using System.Xml.Linq;

namespace BaseTypesLib.Model.Backgrounds
{
    public class SolidColorBackground : Background
    {
        #region Data members

        private System.Windows.Media.Color color;
        #endregion

        #region Public Members
        public System.Windows.Media.Color Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    OnPropertyChanged("Color");
                }
            }
        }
        #endregion

        public override string ToString()
        {
            return "Solid";
        }
        
        #region XmlSerialize

        public override XElement GetXml()
        {
            XElement elem = base.GetXml();
            // The alpha digits are saved too, although the brush converter draws solid backgrounds
            // fully opaque.
            elem.SetAttributeValue("Color", Color);
            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);
            // A missing Color attribute leaves the colour unchanged; a string that ColorConverter
            // cannot parse throws.
            var cValue = elem.Attributes("Color").FirstOrDefault();
            if (cValue != null)
                Color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(cValue.Value);

        }

        #endregion
    }
}
