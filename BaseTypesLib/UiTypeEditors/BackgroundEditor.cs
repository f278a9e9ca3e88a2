/*
 * Lets a property grid edit a background in a drop-down and draws a small swatch of it beside the
 * value. EditValue shows a BackgroundControl seeded with the current background, waits for the
 * drop-down to close and returns whatever the control built. PaintValue fills the swatch with a
 * transparent colour, a solid colour or a two-colour gradient, depending on the background's type.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using BaseTypesLib.Model.Backgrounds;
using System;

namespace BaseTypesLib.UiTypeEditors
{
    public class BackgroundEditor : UITypeEditor
    {
        BackgroundControl ctrl;
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service no drop-down can be shown, and the base editor hands back
            // the value unchanged.
            IWindowsFormsEditorService service = provider.GetService(
                typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (service == null)
            {
                return base.EditValue(context, provider, value);
            }
            if (ctrl == null)
                ctrl = new BackgroundControl((Background)value);
            // Blocks until the drop-down closes, so the background is read only after the user has
            // finished.
            service.DropDownControl(ctrl);
            var bg = ctrl.GetBackground();
            // The control is disposed and dropped after each edit, so the next edit builds a fresh
            // one from the value current at that time.
            ctrl.Dispose();
            ctrl = null;
            return bg;
        }

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Returning true makes the grid call PaintValue to draw the swatch.
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            object backg = e.Value;
            // A background of any type other than these three leaves the swatch unpainted.
            if (backg is TransparentColorBackground)
            {
                var b = (TransparentColorBackground)backg;
                // Only this case keeps the stored alpha; the solid and gradient cases build opaque
                // colours.
                Color c = Color.FromArgb(b.Alpha, b.Color.R, b.Color.G, b.Color.B);
                using (SolidBrush br = new SolidBrush(c))
                    e.Graphics.FillRectangle(br, e.Bounds);
            }
            else if (backg is SolidColorBackground)
            {
                var b = (SolidColorBackground)backg;
                Color c = Color.FromArgb(b.Color.R, b.Color.G, b.Color.B);
                using (SolidBrush br = new SolidBrush(c))
                    e.Graphics.FillRectangle(br, e.Bounds);
            }
            else if (backg is LinearGradientBackground)
            {
                var b = (LinearGradientBackground)backg;
                System.Drawing.Drawing2D.LinearGradientBrush br = null;
                if (b.Orientation == GradientOrientation.Horizontal)
                    br = GetGradientBrush(true, b.Color1, b.Color2, e.Bounds.Width, e.Bounds.Height);
                else
                    br = GetGradientBrush(false, b.Color1, b.Color2, e.Bounds.Width, e.Bounds.Height);
                e.Graphics.FillRectangle(br, e.Bounds);
                br.Dispose();
            }
        }

        private System.Drawing.Drawing2D.LinearGradientBrush GetGradientBrush(bool horiz, System.Windows.Media.Color c1, System.Windows.Media.Color c2, int w, int h)
        {
            // Horizontal gradients run from (0,0) to (w,0) and vertical ones from (0,0) to (0,h);
            // the WPF colours are converted to drawing colours without their alpha.
            System.Drawing.Point p = new System.Drawing.Point(0, 0);
            System.Drawing.Point p2;
            if (horiz)
                p2 = new System.Drawing.Point(w, 0);
            else
                p2 = new System.Drawing.Point(0, h);
            Color cc1 = Color.FromArgb(c1.R, c1.G, c1.B);
            Color cc2 = Color.FromArgb(c2.R, c2.G, c2.B);
            return new System.Drawing.Drawing2D.LinearGradientBrush(p, p2, cc1, cc2);
        }


    }
}
