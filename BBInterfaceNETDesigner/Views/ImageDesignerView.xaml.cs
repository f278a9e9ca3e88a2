/*
 * Code-behind that only loads its XAML markup and sets no DataContext, so any binding source comes
 * from the parent or markup.
 */
using System.Windows;
using System.Windows.Controls;
using BBInterfaceNET.Designer.ViewModels;

namespace BBInterfaceNET.Designer.Views
{
    /// <summary>
    /// Interaction logic for ImageDesignerView.xaml
    /// </summary>
    public partial class ImageDesignerView : UserControl
    {
        public ImageDesignerView()
        {
            InitializeComponent();
        }
    }
}
