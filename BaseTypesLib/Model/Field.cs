/*
 * Holds the settings shared by layout fields (generated member name, flag and visibility, margin,
 * alignments, font, background, focus and selection) and raises a change notification when one of
 * them actually changes. A field writes itself to an XML element named after its runtime type.
 * FromXml rebuilds it by finding the one loaded concrete subclass with that name, creating it
 * through its parameterless constructor and letting the virtual FromXmlElement read the element
 * back. Subclasses override both virtual methods to carry their own settings on top of these.
 */
using System;
using System.Globalization;
using System.Linq;

namespace BaseTypesLib.Model
{
    public abstract class Field : System.ComponentModel.INotifyPropertyChanged
    {
        private string name;
        [System.ComponentModel.Description("The name of the field in the generated class")]
        [System.ComponentModel.Category("Code generation")]
        public string Name
        {
            get { return name; }
            set
            {
                // Notifies only on a real change, so assigning the same name again raises no
                // event; the other setters here follow the same rule.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private bool generateMember;

        [System.ComponentModel.Category("Code generation")]
        [System.ComponentModel.Description("True if you want a member to be generated for this field")]
        public bool GenerateMember
        {
            get { return generateMember; }
            set
            {
                if (generateMember != value)
                {
                    generateMember = value;
                    OnPropertyChanged("GenerateMember");
                }
            }
        }
        private FieldVisibility visibility;
        [System.ComponentModel.Description("The member visibility inside the generated class")]
        [System.ComponentModel.Category("Code generation")]
        public FieldVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        private System.Windows.Thickness margin;

        [System.ComponentModel.Category("Layout")]
        public System.Windows.Thickness Margin
        {
            get { return margin; }
            set
            {
                if (margin != value)
                {
                    margin = value;
                    OnPropertyChanged("Margin");
                }
            }
        }

        private BaseTypesLib.Model.Backgrounds.Background background;

        [System.ComponentModel.Category("Appearance")]
        public BaseTypesLib.Model.Backgrounds.Background Background
        {
            get { return background; }
            set
            {
                if (background != value)
                {
                    background = value;
                    OnPropertyChanged("Background");
                }
            }
        }

        private BaseTypesLib.Model.Fonts.Font font;

        [System.ComponentModel.Category("Appearance")]
        public BaseTypesLib.Model.Fonts.Font Font
        {
            get { return font; }
            set
            {
                if (font != value)
                {
                    font = value;
                    OnPropertyChanged("Font");
                }
            }
        }


        private bool focusable;

        [System.ComponentModel.Category("Appearance")]
        public bool Focusable
        {
            get { return focusable; }
            set
            {
                if (focusable != value)
                {
                    focusable = value;
                    OnPropertyChanged("Focusable");
                }
            }
        }

        private Manager manager;

        [System.ComponentModel.Browsable(false)]
        public Manager Manager
        {
            get { return manager; }
            set
            {
                if (manager != value)
                {
                    manager = value;
                    OnPropertyChanged("Manager");
                }
            }
        }

        private FieldHorizontalAlignment hAlign;

        [System.ComponentModel.Category("Layout")]
        public FieldHorizontalAlignment HorizontalAlignment
        {
            get { return hAlign; }
            set
            {
                if (hAlign != value)
                {
                    hAlign = value;
                    OnPropertyChanged("HorizontalAlignment");
                }
            }
        }

        private FieldVerticalAlignment vAlign;

        [System.ComponentModel.Category("Layout")]
        public FieldVerticalAlignment VerticalAlignment
        {
            get { return vAlign; }
            set
            {
                if (vAlign != value)
                {
                    vAlign = value;
                    OnPropertyChanged("VerticalAlignment");
                }
            }
        }

        private bool isSelected;

        [System.ComponentModel.Browsable(false)]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// These defaults match what the XML code leaves out and falls back to: Left and Top
        /// alignment are not written, and a missing GenerateMember reads back as true. Visibility
        /// is not set here, so it starts at its enum's default value.
        /// </summary>
        public Field()
            : base()
        {
            this.HorizontalAlignment = FieldHorizontalAlignment.Left;
            this.VerticalAlignment = FieldVerticalAlignment.Top;
            this.Focusable = true;
            this.GenerateMember = true;
            this.Margin = new System.Windows.Thickness();
        }


        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion

        /// <summary>
        /// Returns the runtime type name, the same text used as the XML element name and matched by
        /// GetFieldFromName.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
        protected virtual System.Xml.Linq.XElement GetXmlElement()
        {
            // Naming the element after the runtime subclass is what lets FromXml pick the type to
            // rebuild.
            System.Xml.Linq.XElement ele = new System.Xml.Linq.XElement(GetType().Name);
            if (HorizontalAlignment != FieldHorizontalAlignment.Left)
                ele.SetAttributeValue("HorizontalAlignment", HorizontalAlignment);
            if (VerticalAlignment != FieldVerticalAlignment.Top)
                ele.SetAttributeValue("VerticalAlignment", VerticalAlignment);
            // Unlike the alignments, these are written every time, even at their default values.
            ele.SetAttributeValue("GenerateMember", GenerateMember);
            ele.SetAttributeValue("Visibility", Visibility);
            // A null, empty or whitespace name is left out; a non-blank one is written untrimmed.
            if (this.Name != null)
                if (this.Name.Trim().Length > 0)
                    ele.SetAttributeValue("Name", this.Name);
            ele.SetAttributeValue("Focusable", this.Focusable);
            if (this.Font != null)
            {
                // The font writes its own element, which FromXmlElement looks up by the name Font.
                ele.Add(Font.GetXml());
            }
            if (this.Background != null)
            {
                // The background goes inside a Background wrapper element; FromXmlElement reads
                // back the wrapper's first child.
                System.Xml.Linq.XElement bEle = new System.Xml.Linq.XElement("Background");
                bEle.Add(Background.GetXml());
                ele.Add(bEle);
            }
            // Written only when some side is nonzero, in the order Top, Right, Bottom, Left: Left
            // 1, Top 2, Right 3, Bottom 4 gives "2, 3, 4, 1". The invariant culture keeps the
            // decimal separator a dot, so the commas stay the only separators.
            if (this.Margin != new System.Windows.Thickness())
                ele.SetAttributeValue("Margin", string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}",
                                              Margin.Top, Margin.Right, Margin.Bottom, Margin.Left));
            return ele;
        }

        protected virtual void FromXmlElement(System.Xml.Linq.XElement elem)
        {
            // Enum.Parse throws on a name that is not a member; a missing attribute resets the
            // alignment to its default.
            var att = elem.Attributes("HorizontalAlignment").FirstOrDefault();
            if (att != null)
                this.HorizontalAlignment = (FieldHorizontalAlignment)Enum.Parse(typeof(FieldHorizontalAlignment), att.Value);
            else
                this.HorizontalAlignment = FieldHorizontalAlignment.Left;
            att = elem.Attributes("VerticalAlignment").FirstOrDefault();
            if (att != null)
                this.VerticalAlignment = (FieldVerticalAlignment)Enum.Parse(typeof(FieldVerticalAlignment), att.Value);
            else
                this.VerticalAlignment = FieldVerticalAlignment.Top;
            // A missing Focusable keeps the current value; the XAttribute cast throws
            // FormatException on text that is not a boolean.
            att = elem.Attributes("Focusable").FirstOrDefault();
            if (att != null)
                this.Focusable = (bool)att;
            att = elem.Attributes("GenerateMember").FirstOrDefault();
            if (att != null)
                this.GenerateMember = (bool)att;
            else
                this.GenerateMember = true;
            // A missing Name leaves the current name unchanged.
            att = elem.Attributes("Name").FirstOrDefault();
            if (att != null)
                this.Name = att.Value;
            att = elem.Attributes("Visibility").FirstOrDefault();
            if (att != null)
                this.Visibility = (FieldVisibility)Enum.Parse(typeof(FieldVisibility), att.Value);
            else
                this.Visibility = FieldVisibility.Private;
            att = elem.Attributes("Margin").FirstOrDefault();
            if (att != null)
            {
                // The value must split into exactly four parts; any other count is ignored. Each
                // part is a number such as "1.5", written and read the same in every culture.
                var margin = att.Value.Split(',');
                if (margin.Length == 4)
                {
                    // Writes straight to the backing field, so no Margin change notification is
                    // raised; the parts are read in the same order GetXmlElement wrote them.
                    this.margin.Top = double.Parse(margin[0].Trim(), CultureInfo.InvariantCulture);
                    this.margin.Right = double.Parse(margin[1].Trim(), CultureInfo.InvariantCulture);
                    this.margin.Bottom = double.Parse(margin[2].Trim(), CultureInfo.InvariantCulture);
                    this.margin.Left = double.Parse(margin[3].Trim(), CultureInfo.InvariantCulture);
                }
            }
            var ele = elem.Elements("Font").FirstOrDefault();
            if (ele != null)
            {
                // The font is replaced only when a Font child is present; otherwise the current
                // font stays.
                this.Font = Fonts.Font.FromXml(ele);
            }
            ele = elem.Elements("Background").FirstOrDefault();
            if (ele != null)
                if (ele.Elements().FirstOrDefault() != null)
            {
                this.Background = Backgrounds.Background.FromXml(ele.Elements().First());
            }
        }

        public System.Xml.Linq.XElement GetXml()
        {
            // The virtual call lets a subclass add its own content to the base element.
            return GetXmlElement();
        }

        public static Field FromXml(System.Xml.Linq.XElement elem)
        {
            // Creates the subclass named by the element, then its FromXmlElement override fills it
            // in.
            var res = GetFieldFromName(elem.Name.LocalName);
            res.FromXmlElement(elem);
            return res;
        }

        private static Field GetFieldFromName(string name)
        {
            // Only assemblies already loaded into the current domain are searched, so a subclass
            // in an assembly not yet loaded is not found.
            var dlls = AppDomain.CurrentDomain.GetAssemblies();
            var types = dlls.SelectMany(p => p.GetTypes())
                        .Where(p => p.IsSubclassOf(typeof(Field)) && p.IsAbstract == false && p.Name == name)
                        .ToList();
            // Any count other than one, including zero, reaches the throw. Each concrete subclass
            // needs a public parameterless constructor for this lookup.
            if (types.Count == 1)
            {
                var ctor = types[0].GetConstructor(Type.EmptyTypes);
                return ctor.Invoke(null) as Field;
            }
            else
                throw new Exception("Multiple types with the same name were detected");
        }
    }
}
