using System.Windows;
using System.Windows.Controls;

namespace BaseTypesControlLib.Controls
{
    /// <summary>
    /// A labelled field drawn from the style keyed by its own type.
    /// </summary>
    public class ButtonFieldControl : FieldControl
    {
        #region Dependency properties

        /// <summary>
        /// This Label is registered on ButtonFieldControl itself and is separate from
        /// LabelAndSelectionPanel.Label.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label",
            typeof(string),
            typeof(ButtonFieldControl),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion


        public ButtonFieldControl()
        {
            // Without this key the control would be drawn from the style of Control and show no
            // template.
            this.DefaultStyleKey = typeof(ButtonFieldControl);
        }

        /// <summary>
        /// Editable defaults to true and ReadOnly to false, as on the field; they are separate
        /// properties and nothing here keeps them consistent.
        /// </summary>
        public static readonly DependencyProperty EditableProperty = DependencyProperty.Register(
            "Editable",
            typeof(bool),
            typeof(ButtonFieldControl),
            new FrameworkPropertyMetadata(
                true,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register(
            "ReadOnly",
            typeof(bool),
            typeof(ButtonFieldControl),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Sets the text that will be displayed as the title of the field.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public bool Editable
        {
            get { return (bool)GetValue(EditableProperty); }
            set { SetValue(EditableProperty, value); }
        }

        /// <summary>
        /// Indicates if the field is readonly
        /// </summary>
        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        
    }
}
