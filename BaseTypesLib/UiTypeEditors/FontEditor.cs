using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using BaseTypesLib.Model.Fonts;

namespace BaseTypesLib.UiTypeEditors
{
    /// <summary>
    /// Drop-down property-grid editor for fonts, built around FontControl.
    /// </summary>
    public class FontEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider.GetService(
                typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (service == null)
                return base.EditValue(context, provider, value);

            // A fresh control starts from the font being edited; GetFont gives a new font, or null
            // when the font is cleared.
            var ctrl = new FontControl((Font)value);
            service.DropDownControl(ctrl);
            return ctrl.GetFont();
        }
    }
}
