/*
 * A Field that holds an ordered collection of child fields together with scroll and fill settings,
 * and round-trips them through XML. AddField and InsertField keep each field in at most one
 * manager by detaching it from its previous manager before setting the back-reference, and
 * RemoveField clears that reference. GetXmlElement writes the settings and then each child's XML.
 * FromXmlElement reads them back and adds every child element except Background and Font through
 * Field.FromXml. Subclasses decide the ManagerLayout.
 */
using System.Linq;
using System.Xml.Linq;
using BaseTypesLib.Interfaces;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace BaseTypesLib.Model
{
  public abstract class Manager : Field, IUseAllWidth, IUseAllHeight
  {
    /// <summary>
    /// Change this only through AddField, InsertField or RemoveField so each child's Manager stays
    /// in step; the Fields property exposes the same collection, and changes made through it skip
    /// that bookkeeping.
    /// </summary>
    private ObservableCollection<Field> fields;
    private bool hScroll, vScroll, hScrollBar, vScrollBar;
    private bool useAllWidth, useAllHeight;

    public abstract ManagerLayout ManagerLayout { get; }

    public Manager()
    {
      fields = new ObservableCollection<Field>();
      // Managers start non-focusable; GetXmlElement relies on this default when it leaves out the
      // Focusable attribute.
      Focusable = false;
    }

    public void AddField(Field field)
    {
      // A field already in this manager is left where it is, so it is never listed twice.
      if (fields.Contains(field))
        return;

      // Detaching first removes the field from the other manager's list and nulls its Manager, and
      // only then is it claimed here.
      if (field.Manager != null)
        field.Manager.RemoveField(field);

      field.Manager = this;
      fields.Add(field);
    }

    public void InsertField(int index, Field field)
    {
      if (fields.Contains(field))
        return;

      if (field.Manager != null)
        field.Manager.RemoveField(field);

      field.Manager = this;
      // The index is passed to ObservableCollection.Insert, which throws
      // ArgumentOutOfRangeException outside 0..Count.
      fields.Insert(index, field);
    }

    public void RemoveField(Field field)
    {
      // Fields not held here are ignored, and their Manager reference is left as it is.
      if (!fields.Contains(field))
        return;

      field.Manager = null;
      fields.Remove(field);
    }

    public bool HorizontalScroll
    {
      get { return hScroll; }
      set { if (hScroll != value) { hScroll = value; OnPropertyChanged("HorizontalScroll"); } }
    }

    public bool VerticalScroll
    {
      get { return vScroll; }
      set { if (vScroll != value) { vScroll = value; OnPropertyChanged("VerticalScroll"); } }
    }

    public bool HorizontalScrollBar
    {
      get { return hScrollBar; }
      set { if (hScrollBar != value) { hScrollBar = value; OnPropertyChanged("HorizontalScrollBar"); } }
    }

    public bool VerticalScrollBar
    {
      get { return vScrollBar; }
      set { if (vScrollBar != value) { vScrollBar = value; OnPropertyChanged("VerticalScrollBar"); } }
    }

    [Browsable(false)]
    public ObservableCollection<Field> Fields { get { return fields; } }

    public bool UseAllWidth
    {
      get { return useAllWidth; }
      set { if (useAllWidth != value) { useAllWidth = value; OnPropertyChanged("UseAllWidth"); } }
    }

    public bool UseAllHeight
    {
      get { return useAllHeight; }
      set { if (useAllHeight != value) { useAllHeight = value; OnPropertyChanged("UseAllHeight"); } }
    }

    protected override XElement GetXmlElement()
    {
      var elem = base.GetXmlElement();

      // The fill flags are written only when true, so false leaves no attribute and a later load
      // keeps the current value. The four scroll flags are always written.
      if (UseAllWidth)
        elem.SetAttributeValue("UseAllWidth", UseAllWidth);

      if (UseAllHeight)
        elem.SetAttributeValue("UseAllHeight", UseAllHeight);

      elem.SetAttributeValue("HorizontalScroll", HorizontalScroll);
      elem.SetAttributeValue("HorizontalScrollBar", HorizontalScrollBar);
      elem.SetAttributeValue("VerticalScroll", VerticalScroll);
      elem.SetAttributeValue("VerticalScrollBar", VerticalScrollBar);

      // SetAttributeValue with null removes any Focusable attribute the base element carried, so a
      // non-focusable manager is saved without one.
      if (!Focusable)
        elem.SetAttributeValue("Focusable", null);

      // Children follow as nested elements in collection order, and FromXmlElement re-adds them in
      // that same order.
      foreach (var field in Fields)
        elem.Add(field.GetXml());

      return elem;
    }

    protected override void FromXmlElement(XElement elem)
    {
      base.FromXmlElement(elem);

      // Each attribute is optional, and a missing one leaves the property unchanged. The bool cast
      // on an XAttribute accepts XML booleans such as "true" or "1" and throws FormatException on
      // other text.
      var attr = elem.Attributes("UseAllWidth").FirstOrDefault();

      if (attr != null)
        UseAllWidth = (bool)attr;

       attr = elem.Attributes("UseAllHeight").FirstOrDefault();
      if (attr != null)
        UseAllHeight = (bool)attr;

       attr = elem.Attributes("HorizontalScroll").FirstOrDefault();
      if (attr != null)
        HorizontalScroll = (bool)attr;

       attr = elem.Attributes("VerticalScroll").FirstOrDefault();
      if (attr != null)
        VerticalScroll = (bool)attr;

       attr = elem.Attributes("HorizontalScrollBar").FirstOrDefault();
      if (attr != null)
        HorizontalScrollBar = (bool)attr;

       attr = elem.Attributes("VerticalScrollBar").FirstOrDefault();
      if (attr != null)
        VerticalScrollBar = (bool)attr;

      // Background and Font child elements are skipped; every other child element is parsed as a
      // field.
      var xmlFields = elem.Elements().Where(p => p.Name.LocalName != "Background" && p.Name.LocalName != "Font").ToList();
      foreach (var xmlField in xmlFields)
      {
        var field = Field.FromXml(xmlField);
        // AddField sets each child's back-reference and appends it, so loading into a manager that
        // already has fields adds to them rather than replacing them.
        this.AddField(field);
      }
    }
  }
}
