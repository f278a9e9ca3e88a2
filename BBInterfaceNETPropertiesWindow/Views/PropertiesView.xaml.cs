/*
 * Assigns the injected PropertiesViewModel as DataContext in the Loaded handler rather than the
 * constructor, so DataContext stays null until the control first loads.
 */
using System.Windows;
using System.Windows.Controls;
using BBInterfaceNET.PropertiesWindow.ViewModels;

namespace BBInterfaceNET.PropertiesWindow.Views
{
    /// <summary>
    /// Interaction logic for PropertiesView.xaml
    /// </summary>
    public partial class PropertiesView : UserControl
    {
        public PropertiesView(PropertiesViewModel viewModel)
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                DataContext = viewModel;

            };

        }
    }
}
