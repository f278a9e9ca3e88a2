/*
 * Renders a sample list whose rows all share one layout, picked by ListItemType, which defaults to
 * ImageSubtitle. Items is an ordinary computed property, so the ListItemType change callback
 * raises PropertyChanged for "Items" to make bindings read it again. Each read builds a new list
 * of ten items of the chosen ListItem subclass. Measure keeps the base height but reports the full
 * offered width.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using BaseTypesControlLib.Model;

namespace BaseTypesControlLib.Controls
{
	public enum ListItemType
	{
		Subtitle,
		ImageSubtitle,
		ImageTitle,
		RightImageTitle,
		RightImageSubtitle
	}

	public class CustomListFieldControl : FieldControl, INotifyPropertyChanged
	{
		#region Properties

		public static readonly DependencyProperty ListItemTypeProperty;

		#endregion

		#region Constructor

		public CustomListFieldControl()
		{
			DefaultStyleKey = typeof(CustomListFieldControl);
		}

		#endregion

		#region DependencyProperties

		static CustomListFieldControl()
		{
			FrameworkPropertyMetadata propertyMetadata =
				new FrameworkPropertyMetadata(ListItemType.ImageSubtitle,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange, OnTypeChanged);

			ListItemTypeProperty = DependencyProperty.Register("ListItemType",
															   typeof(ListItemType),
															   typeof(
																   CustomListFieldControl)
																   ,
															   propertyMetadata);
		}

		/// <summary>
		/// Takes the full offered width; an unbounded width is not filled.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			// The base result supplies the height; only the width is replaced.
			Size size = base.MeasureOverride(constraint);

			if (!double.IsInfinity(constraint.Width))
				size.Width = constraint.Width;

			return size;
		}

		public ListItemType ListItemType
		{
			get { return (ListItemType)GetValue(ListItemTypeProperty); }
			set { SetValue(ListItemTypeProperty, value); }
		}

		/// <summary>
		/// Runs after every ListItemType change; without it, a binding to Items would keep the list
		/// built for the old type.
		/// </summary>
		static void OnTypeChanged(DependencyObject o,
								  DependencyPropertyChangedEventArgs e)
		{
			CustomListFieldControl control = o as CustomListFieldControl;
			if (control != null)
				control.OnPropertyChanged("Items");
		}

		public List<ListItem> Items
		{
			get
			{
				List<ListItem> items = new List<ListItem>();
				// The count is fixed at ten, and every get allocates new items, so callers get
				// different instances on each read.
				for (int i = 0; i < 10; i++)
				{
					ListItem item = null;
					switch(ListItemType)
					{
						case ListItemType.ImageSubtitle:
							item = new ImageSubtitleListItem();
							break;
						case ListItemType.ImageTitle:
							item = new ImageTitleListItem();
							break;
						case ListItemType.RightImageSubtitle:
							item = new RightImageSubtitleListItem();
							break;
						case ListItemType.RightImageTitle:
							item = new RightImageTitleListItem();
							break;
						// Catches Subtitle and any integer cast to ListItemType outside the named
						// values; (ListItemType)9, for example, yields a SubtitleListItem.
						default:
							item = new SubtitleListItem();
							break;
					}
					items.Add(item);
				}
				return items;
			}
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion
	}
}
