using System.Windows.Controls;
using System.Windows;
using BaseTypesLib.Interfaces;

namespace BaseTypesControlLib.Controls
{
    /// <summary>
    /// Base for templated fields that can stretch to the space given by the parent.
    /// </summary>
    public abstract class FieldControl: Control
    {
        #region Override methods
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);

            // The fill flags are read through the interfaces, so a subclass stretches only by
            // implementing IUseAllWidth or IUseAllHeight. An unbounded width is not filled.
            if (this is IUseAllWidth && ((IUseAllWidth)this).UseAllWidth && !double.IsInfinity(constraint.Width))
                size.Width = constraint.Width;
            if (this is IUseAllHeight && ((IUseAllHeight)this).UseAllHeight)
                size.Height = constraint.Height;

            return size;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        #endregion
    }
}
