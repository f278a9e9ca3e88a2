/*
 * Models the main screen: a screen that scrolls vertically, fills the available width and height,
 * and holds optional status, title and banner fields. Each field is saved inside its own wrapper
 * element named after it. Loading pulls those wrappers out before handing the rest of the element
 * to the base screen. Setters raise a change notification only on real changes.
 */
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace BaseTypesLib.Model
{
    public class MainScreen : Screen
    {

        /// <summary>
        /// Every main screen starts with vertical scrolling, a vertical scroll bar and full width
        /// and height turned on.
        /// </summary>
        public MainScreen()
        {
            VerticalScroll = true;
            VerticalScrollBar = true;
            UseAllHeight = true;
            UseAllWidth = true;
        }

        #region Data members

        private Field banner;

        private Field title;

        private Field status;
        #endregion

        #region Public Members
        [Browsable(false)]
        public Field Status
        {
            get { return status; }
            set
            {
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        [Browsable(false)]
        public Field Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        [Browsable(false)]
        public Field Banner
        {
            get { return banner; }
            set
            {
                if (banner != value)
                {
                    banner = value;
                    OnPropertyChanged("Banner");
                }
            }
        }

        #endregion

        #region Overrides


        protected override XElement GetXmlElement()
        {
            var elem = base.GetXmlElement();
            // Setting an attribute to null removes it, so UseAllWidth and UseAllHeight are left
            // out of a main screen's XML.
            elem.SetAttributeValue("UseAllWidth", null);
            elem.SetAttributeValue("UseAllHeight", null);

            // Each field that is present becomes a child element named Status, Title or Banner
            // that holds the field's own XML. Null fields write no wrapper. Wrappers are written
            // in the order Status, Title, Banner.
            if (Status != null)
            {
                var parent = new XElement("Status");
                parent.AddFirst(Status.GetXml());
                elem.Add(parent);
            }

            if (Title != null)
            {
                var parent = new XElement("Title");
                parent.AddFirst(Title.GetXml());
                elem.Add(parent);
            }

            if (Banner != null)
            {
                var parent = new XElement("Banner");
                parent.AddFirst(Banner.GetXml());
                elem.Add(parent);
            }

            return elem;
        }

        protected override void FromXmlElement(XElement elem)
        {
            // Wrappers are found by name, so their order in the XML does not matter. Only the
            // first wrapper of each name is read, and SingleOrDefault throws if a wrapper holds
            // more than one child element.
            var titleParent = elem.Elements("Title").FirstOrDefault();
            if (titleParent != null)
            {
                var titleChild = titleParent.Elements().SingleOrDefault();
                Field titleField = Field.FromXml(titleChild);
                Title = titleField;
                // Removing the wrapper changes the caller's XElement, so base.FromXmlElement,
                // called last, sees the element without the field wrappers.
                titleParent.Remove();
            }

            var bannerParent = elem.Elements("Banner").FirstOrDefault();
            if (bannerParent != null)
            {
                var bannerChild = bannerParent.Elements().SingleOrDefault();
                Field bannerField = Field.FromXml(bannerChild);
                Banner = bannerField;
                bannerParent.Remove();
            }

            var statusParent = elem.Elements("Status").FirstOrDefault();
            if (statusParent != null)
            {
                var statusChild = statusParent.Elements().SingleOrDefault();
                Field statusField = Field.FromXml(statusChild);
                Status = statusField;
                statusParent.Remove();
            }


            base.FromXmlElement(elem);
        }
        #endregion


     
    }
}
