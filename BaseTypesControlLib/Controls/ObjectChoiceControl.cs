/*
 * Shows the string at SelectedIndex from a bindable collection of choices. When the Choices
 * property is replaced, the change handler moves its subscription from the old collection to the
 * new one. Adding or removing items later therefore also refreshes txtText through UpdateText.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace BaseTypesControlLib.Controls
{
    public class ObjectChoiceControl: ChoiceFieldControl
    {
        #region Dependency properties

        /// <summary>
        /// Defaults to null, so the field is empty until a collection is set.
        /// </summary>
        public static readonly DependencyProperty ChoicesProperty = DependencyProperty.Register(
            "Choices",
            typeof(ObservableCollection<string>),
            typeof(ObjectChoiceControl),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnChoicesPropertyChanged)));

        #endregion

        #region Properties

        /// <summary>
        /// Choices of the control.
        /// </summary>
        public ObservableCollection<string> Choices
        {
            get { return (ObservableCollection<string>)GetValue(ChoicesProperty); }
            set { SetValue(ChoicesProperty, value); }
        }
        #endregion

        private static void OnChoicesPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ObjectChoiceControl control = o as ObjectChoiceControl;
            if (control != null)
            {
                control.CollectionChanged(
                    (ObservableCollection<string>)e.OldValue,
                    (ObservableCollection<string>)e.NewValue);
            }
        }


        /// <summary>
        /// Detaching from the old collection first means a collection dropped from this control no
        /// longer refreshes it. Attaching to the new one keeps in-place edits visible.
        /// </summary>
        protected void CollectionChanged(ObservableCollection<string> oldCol, ObservableCollection<string> newCol)
        {
            if (oldCol != null)
                oldCol.CollectionChanged -= new NotifyCollectionChangedEventHandler(col_CollectionChanged);
            if (newCol != null)
                Choices.CollectionChanged += new NotifyCollectionChangedEventHandler(col_CollectionChanged);
            UpdateText();
        }

        void col_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateText();
        }

        protected override void UpdateText()
        {
            // A null collection, a negative index or an index past the last item all show an empty
            // text rather than throwing. The index is kept and takes effect once enough items
            // exist.
            if (Choices != null && SelectedIndex >= 0 && SelectedIndex < Choices.Count)
            {
                txtText.Text = Choices[SelectedIndex];
            }
            else
            {
                txtText.Text = "";
            }
        }
    }
}
