/*
 * Base for fields that show one option picked by position. It stores SelectedIndex and, on every
 * change, calls the abstract UpdateText so the subclass rewrites txtText from its own option list.
 * The label layout and both text blocks come from LabelAndSelectionPanel.
 */
using System.Windows;

namespace BaseTypesControlLib.Controls
{
    public abstract class ChoiceFieldControl: LabelAndSelectionPanel
    {
        #region Dependency properties

        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
            "SelectedIndex",
            typeof(int),
            typeof(ChoiceFieldControl),
            new FrameworkPropertyMetadata(
                0,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnSelectedIndexPropertyChanged)));

        #endregion

        #region Constructors

        protected ChoiceFieldControl()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The index of the selected option in the list of options.
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }
        #endregion

        private static void OnSelectedIndexPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ChoiceFieldControl control = o as ChoiceFieldControl;
            if (control != null)
                control.UpdateText();
        }

        /// <summary>
        /// This is called only from the index callback here, and WPF raises that callback on
        /// changes, not for the default 0. Subclasses therefore also call it when their own data
        /// changes.
        /// </summary>
        protected abstract void UpdateText();
    }
}
