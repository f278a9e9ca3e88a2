/*
 * Holds a font's height, style and family and raises a change notification when any of them
 * changes. It round-trips through a small XML element whose Size, Style and Family attributes are
 * all optional on read. A property grid edits it through the attached editor and type converter.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace BaseTypesLib.Model.Fonts
{
    [System.ComponentModel.Editor(typeof(BaseTypesLib.UiTypeEditors.FontEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.TypeConverter(typeof(BaseTypesLib.TypeConverters.FontTypeConverter))]
    public class Font : System.ComponentModel.INotifyPropertyChanged
    {
        private int height;

        public int Height
        {
            get { return height; }
            set
            {
                // Raises Height only on a real change; Style and Family follow the same rule.
                if (height != value)
                {
                    height = value;
                    OnPropertyChanged("Height");
                }
            }
        }

        private FieldFontStyle style;

        public FieldFontStyle Style
        {
            get { return style; }
            set
            {
                if (style != value)
                {
                    style = value;
                    OnPropertyChanged("Style");
                }
            }
        }
        private string family;

        public string Family
        {
            get { return family; }
            set
            {
                if (family != value)
                {
                    family = value;
                    OnPropertyChanged("Family");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion

        public XElement GetXml()
        {
            XElement root = new XElement(this.GetType().Name);
            // A height of zero or less is not written, so it reads back as zero.
            if (Height > 0)
                root.SetAttributeValue("Size", Height);
            root.SetAttributeValue("Style", Style);
            // A blank family is left out; a non-blank one is written trimmed.
            if (Family != null)
                if (Family.Trim().Length > 0)
                    root.SetAttributeValue("Family", Family.Trim());
            return root;
        }

        public static Font FromXml(XElement elem)
        {
            // A missing attribute keeps the new font's default. The int cast and Enum.Parse throw
            // on text they cannot read, and the element's own name is not checked.
            var res = new Font();
            var size = elem.Attributes("Size").FirstOrDefault();
            if (size != null)
                res.Height = (int)size;
            var style = elem.Attributes("Style").FirstOrDefault();
            if (style != null)
                res.Style = (FieldFontStyle)Enum.Parse(typeof(FieldFontStyle), style.Value);
            var family = elem.Attributes("Family").FirstOrDefault();
            if (family != null)
                res.Family = family.Value;
            return res;
        }

        public override string ToString()
        {
            // Gives style, then height, for example "Bold, 12"; the family is not shown.
            return string.Format("{0}, {1}", Style, Height);
        }
    }
}
