using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace BaseTypesControlLib.Controls
{
    /// <summary>
    /// A label on the left and a value on the right edge; the value drops below the label when both
    /// do not fit on one line.
    /// </summary>
    public abstract class LabelAndSelectionPanel: Panel
    {
        #region Dependency properties
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label",
            typeof(string),
            typeof(LabelAndSelectionPanel),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));
        #endregion
        #region Controls
        protected TextBlock txtLabel;
        protected TextBlock txtText;
        #endregion
        #region Constructors
        public LabelAndSelectionPanel()
        {
            txtLabel = new TextBlock();
            // Both text blocks ignore hit tests so clicks reach the panel itself.
            txtLabel.IsHitTestVisible = false;
            txtLabel.TextWrapping = TextWrapping.Wrap;
            // The label follows the Label property through a binding on this instance, so
            // subclasses only need to set txtText.
            Binding bind = new Binding();
            bind.Path = new PropertyPath("Label");
            bind.Source = this;
            txtLabel.SetBinding(TextBlock.TextProperty, bind);
            txtText = new TextBlock();
            txtText.IsHitTestVisible = false;
            this.Children.Add(txtLabel);
            this.Children.Add(txtText);
        }
        #endregion
        #region Override methods
        protected override Size MeasureOverride(System.Windows.Size availableSize)
        {
            txtLabel.Measure(availableSize);
            txtText.Measure(availableSize);
            Size desiredSize;
            desiredSize = new Size();
            // The panel claims the full available width, so the value sits at the right edge. An
            // unbounded width takes only the label and the value side by side.
            desiredSize.Width = double.IsInfinity(availableSize.Width) ? txtLabel.DesiredSize.Width + txtText.DesiredSize.Width : availableSize.Width;
            // Stacks when the label is wider than the width left beside the value. With 200
            // available and a 50 wide value, a 160 wide label stacks and the height becomes the
            // sum of both.
            if (txtLabel.DesiredSize.Width > desiredSize.Width - txtText.DesiredSize.Width)
            {
                desiredSize.Height = txtLabel.DesiredSize.Height + txtText.DesiredSize.Height;
            }
            else
            {
                desiredSize.Height = txtLabel.DesiredSize.Height;
            }
            return desiredSize;
        }

        protected override Size ArrangeOverride(System.Windows.Size finalSize)
        {
            txtLabel.Arrange(new Rect(0, 0, txtLabel.DesiredSize.Width, txtLabel.DesiredSize.Height));
            double top = 0;
            // Must use the same test as MeasureOverride, otherwise the value could overlap the
            // label or leave a gap. DesiredSize holds the margin too, so it is taken off.
            double width = this.DesiredSize.Width - Margin.Left - Margin.Right;
            if (txtLabel.DesiredSize.Width > width - txtText.DesiredSize.Width)
            {
                top = txtLabel.DesiredSize.Height;
            }
            txtText.Arrange(new Rect(width - txtText.DesiredSize.Width, top, txtText.DesiredSize.Width, txtText.DesiredSize.Height));
            return DesiredSize;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sets the text that will be displayed as the title of the field.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        #endregion
    }
}
