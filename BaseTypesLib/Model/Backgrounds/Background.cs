/*
 * Abstract base for field backgrounds that saves itself as an XElement named after its concrete
 * type and is rebuilt from one. FromXml chooses the subclass from the element's local name through
 * GetFromName, then lets that new instance read its own data through FromXmlElement. This means
 * each subclass name written by GetXml must also appear in GetFromName. Subclasses raise
 * PropertyChanged through OnPropertyChanged.
 */
using System;
using System.Xml.Linq;
using BaseTypesLib.UiTypeEditors;
using System.ComponentModel;
using System.Drawing.Design;

namespace BaseTypesLib.Model.Backgrounds
{
  [Editor(typeof(BackgroundEditor), typeof(UITypeEditor))]
  public abstract class Background : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    public virtual XElement GetXml()
    {
      // The runtime type name, e.g. SolidColorBackground, is what GetFromName later matches;
      // overrides add their own data to this element.
      var elem = new XElement(this.GetType().Name);

      return elem;
    }

    protected virtual void FromXmlElement(XElement elem) { }

    public static Background FromXml(XElement elem)
    {
      var background = Background.GetFromName(elem.Name.LocalName);

      background.FromXmlElement(elem);

      return background;
    }

    private static Background GetFromName(string name)
    {
      if (name == "SolidColorBackground")
        return new SolidColorBackground();

      if (name == "TransparentColorBackground")
        return new TransparentColorBackground();

      if (name == "LinearGradientBackground")
        return new LinearGradientBackground();

      if (name == "ImageBackground")
        return new ImageBackground();

      // Names are compared exactly and case-sensitively, so any other element name throws instead
      // of producing a default background.
      throw new Exception(string.Format("Unknown background type '{0}'", name));
    }
  }
}
