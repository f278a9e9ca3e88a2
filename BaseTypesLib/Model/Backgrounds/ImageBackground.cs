/*
 * Holds the settings of an image background, and saves and loads them as XML attributes. Each
 * setter raises a change notification only when the value actually differs, so bound views get no
 * redundant events. GetXml and FromXmlElement run the base class first, then add or read this
 * class's attributes. BackgroundToBrushConverter turns these settings into an image brush.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace BaseTypesLib.Model.Backgrounds
{
    public class ImageBackground : Background
    {
        #region Data members

        private string imgPath;
        private string projPath;

        private PositionX posx;
        private PositionY posy;

        private ImageRepeat repeat;

        #endregion

        #region Public Members

        public string ImagePath
        {
            get { return imgPath; }
            set
            {
                if (imgPath != value)
                {
                    imgPath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }

        /// <summary>
        /// Hidden from property grids and never written by GetXml, so after loading it stays null
        /// until set. The brush converter then falls back to the project folder.
        /// </summary>
        [Browsable(false)]
        public string ProjectPath
        {
            get { return projPath; }
            set
            {
                if (projPath != value)
                {
                    projPath = value;
                    OnPropertyChanged("ProjectPath");
                }
            }
        }

        public PositionX PositionX
        {
            get { return posx; }
            set
            {
                if (posx != value)
                {
                    posx = value;
                    OnPropertyChanged("PositionX");
                }
            }
        }

        public PositionY PositionY
        {
            get { return posy; }
            set
            {
                if (posy != value)
                {
                    posy = value;
                    OnPropertyChanged("PositionY");
                }
            }
        }

        public ImageRepeat Repeat
        {
            get { return repeat; }
            set
            {
                if (repeat != value)
                {
                    repeat = value;
                    OnPropertyChanged("Repeat");
                }
            }
        }
        #endregion

        public override string ToString()
        {
            return "Image";
        }

        #region XmlSerialize

        public override XElement GetXml()
        {
            XElement elem = base.GetXml();

            // Enum values are stored by name: ImageRepeat.Both is written as Both, which is what
            // Enum.Parse reads back.
            elem.SetAttributeValue("Repeat", Repeat);
            elem.SetAttributeValue("PosX", PositionX);
            elem.SetAttributeValue("PosY", PositionY);

            // A null or blank path is left out entirely, and a kept path is saved trimmed, so "
            // img.png " is stored as img.png.
            if (ImagePath != null && ImagePath.Trim().Length > 0)
                elem.SetAttributeValue("ImagePath", ImagePath.Trim());

            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            base.FromXmlElement(elem);

            // Each attribute is optional. A missing one leaves the property at its current value;
            // for a fresh object that is the first enum member (None, Left, Top). A name that is
            // not a member makes Enum.Parse throw.
            var repValue = elem.Attributes("Repeat").FirstOrDefault();
            if (repValue != null)
                Repeat = (ImageRepeat)Enum.Parse(typeof(ImageRepeat), repValue.Value);

            var posxValue = elem.Attributes("PosX").FirstOrDefault();
            if (posxValue != null)
                PositionX = (PositionX)Enum.Parse(typeof(PositionX), posxValue.Value);

            var posyValue = elem.Attributes("PosY").FirstOrDefault();
            if (posyValue != null)
                PositionY = (PositionY)Enum.Parse(typeof(PositionY), posyValue.Value);

            var pathValue = elem.Attributes("ImagePath").FirstOrDefault();
            if (pathValue != null)
                ImagePath = pathValue.Value;

        }

        #endregion
    }
}
