/*
 * A Manager that always lays out its children vertically and adds the DefaultClose and DefaultMenu
 * flags. It saves and loads them as attributes on top of Manager's serialization; both are always
 * written, and a missing attribute on load leaves the flag unchanged.
 */
using System.Linq;
using System.Xml.Linq;

namespace BaseTypesLib.Model
{
  public abstract class Screen : Manager
  {
    private bool defClose, defMenu;

    public bool DefaultClose
    {
      get { return defClose; }
      set { if (defClose != value) { defClose = value; OnPropertyChanged("DefaultClose"); } }
    }

    public bool DefaultMenu
    {
      get { return defMenu; }
      set { if (defMenu != value) { defMenu = value; OnPropertyChanged("DefaultMenu"); } }
    }

    /// <summary>
    /// The layout is fixed, so it is neither settable nor written to XML.
    /// </summary>
    public override ManagerLayout ManagerLayout { get { return ManagerLayout.Vertical; } }

    protected override XElement GetXmlElement()
    {
      var elem = base.GetXmlElement();
      elem.SetAttributeValue("DefaultMenu", DefaultMenu);
      elem.SetAttributeValue("DefaultClose", DefaultClose);

      return elem;
    }

    protected override void FromXmlElement(XElement elem)
    {
      // The base restores the Manager attributes and child fields first, and only then are the two
      // flags read.
      base.FromXmlElement(elem);

      var xmlAttr = elem.Attributes("DefaultClose").FirstOrDefault();

      if (xmlAttr != null)
        DefaultClose = (bool)xmlAttr;

       xmlAttr = elem.Attributes("DefaultMenu").FirstOrDefault();

      if (xmlAttr != null)
        DefaultMenu = (bool)xmlAttr;
    }
  }
}
