/*
 * Stores a two-colour linear gradient background and persists it as XML attributes. Setters notify
 * only on real changes, and GetXml and FromXmlElement extend the base serialization with
 * Orientation, Color1 and Color2.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace BaseTypesLib.Model.Backgrounds
{
    public class LinearGradientBackground : Background
    {
        #region Data members

        private GradientOrientation orientation;

        private System.Windows.Media.Color color1;

        private System.Windows.Media.Color color2;

        #endregion

        #region Public Members

        public GradientOrientation Orientation
        {
            get { return orientation; }
            set
            {
                if (orientation != value)
                {
                    orientation = value;
                    OnPropertyChanged("Orientation");
                }
            }
        }

        /// <summary>
        /// The brush converter places this colour at gradient offset 0 and keeps its own alpha,
        /// unlike solid backgrounds.
        /// </summary>
        public System.Windows.Media.Color Color1
        {
            get { return color1; }
            set
            {
                if (color1 != value)
                {
                    color1 = value;
                    OnPropertyChanged("Color1");
                }
            }
        }

        public System.Windows.Media.Color Color2
        {
            get { return color2; }
            set
            {
                if (color2 != value)
                {
                    color2 = value;
                    OnPropertyChanged("Color2");
                }
            }
        }
        #endregion



        public override string ToString()
        {
            return "Gradient";
        }

        #region XmlSerialize

        public override XElement GetXml()
        {
            XElement elem = base.GetXml();
            elem.SetAttributeValue("Orientation", Orientation);
            // A Color is written through its ToString text, alpha first: opaque red becomes
            // #FFFF0000. ColorConverter.ConvertFromString parses that text back into the same
            // value.
            elem.SetAttributeValue("Color1", Color1);
            elem.SetAttributeValue("Color2", Color2);
            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);
            // A missing attribute keeps the current value. An unknown orientation name makes
            // Enum.Parse throw, and a colour string ColorConverter cannot parse also throws.
            var orValue = elem.Attributes("Orientation").FirstOrDefault();
            if (orValue != null)
                Orientation = (GradientOrientation) Enum.Parse(typeof (GradientOrientation), orValue.Value);

            var c1Value = elem.Attributes("Color1").FirstOrDefault();
            if (c1Value != null)
                Color1 = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(c1Value.Value);

            var c2Value = elem.Attributes("Color2").FirstOrDefault();
            if (c2Value != null)
                Color2 = (System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString(c2Value.Value);


        }

        #endregion
    }
}
