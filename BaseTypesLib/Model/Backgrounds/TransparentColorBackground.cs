/*
 * Extends the solid background with a separate alpha byte and persists it next to the inherited
 * Color attribute. The brush converter uses this alpha in place of the colour's own.
 */
using System.Linq;
using System.Xml.Linq;

namespace BaseTypesLib.Model.Backgrounds
{
    public class TransparentColorBackground : SolidColorBackground
    {
        #region Data members

        private byte alpha;
        #endregion

        #region Public Members

        public byte Alpha
        {
            get { return alpha; }
            set
            {
                if (alpha != value)
                {
                    alpha = value;
                    OnPropertyChanged("Alpha");
                }
            }
        }
        #endregion

        public override string ToString()
        {
            return "Transparent";
        }

        #region XmlSerialize

        public override XElement GetXml()
        {
            XElement elem = base.GetXml();
            // Written as a decimal number such as 128, after the base call has already added the
            // Color attribute.
            elem.SetAttributeValue("Alpha", Alpha);
            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);
            var aValue = elem.Attributes("Alpha").FirstOrDefault();
            // The attribute text is read as an int and then narrowed to a byte.
            if (aValue != null)
                Alpha = (byte)(int)aValue;

        }

        #endregion
    }
}
