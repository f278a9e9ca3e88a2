using System.Windows;
using System.Windows.Controls;
using BBInterfaceNET.Designer.ViewModels;

namespace BBInterfaceNET.Designer.Views
{
    /// <summary>
    /// Interaction logic for DesignerView.xaml
    /// </summary>
    public partial class DesignerView : UserControl
    {
        public DesignerView(DesignerViewModel viewModel)
        {
            // The view model becomes the DataContext only once Loaded fires, so bindings are empty
            // until then; each later Loaded reassigns the same instance.
            this.Loaded += (s, e) => this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
