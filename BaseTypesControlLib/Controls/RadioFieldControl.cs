/*
 * A ButtonFieldControl with its own default style that adds a Checked flag and a UseAllWidth flag.
 * Because it implements IUseAllWidth, FieldControl's MeasureOverride widens it to the full bounded
 * width when UseAllWidth is true.
 */
using System.Windows;
using System.Windows.Controls;
using BaseTypesLib.Interfaces;

namespace BaseTypesControlLib.Controls
{
    public class RadioFieldControl : ButtonFieldControl, IUseAllWidth
    {
        public RadioFieldControl()
        {
            // This runs after the base constructor set ButtonFieldControl as the key, so it
            // overrides that key and the theme style for RadioFieldControl is used.
            this.DefaultStyleKey = typeof(RadioFieldControl);
        }

        public static readonly DependencyProperty UseAllWidthProperty = DependencyProperty.Register(
            "UseAllWidth",
            typeof(bool),
            typeof(RadioFieldControl),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Checked has no change callback; only the template can react to it.
        /// </summary>
        public static readonly DependencyProperty CheckedProperty = DependencyProperty.Register(
            "Checked",
            typeof(bool),
            typeof(RadioFieldControl),
            new FrameworkPropertyMetadata(
                false, 
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));
               
        /// <summary>
        /// Indicates if the panel should use all the available space in width or just the minimum needed.
        /// </summary>
        public bool UseAllWidth
        {
            get { return (bool)GetValue(UseAllWidthProperty); }
            set { SetValue(UseAllWidthProperty, value); }
        }

        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }
    }
}
