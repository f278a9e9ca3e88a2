/*
 * Code-behind of the IView user control; it only loads its XAML markup.
 */
using System.Windows.Controls;
using ExplorerInfrastructure;

namespace LayoutWindow.Views
{
    public partial class LayoutView : UserControl, IView
    {
        public LayoutView()
        {
            InitializeComponent();
        }
    }
}
