/*
 * Hosts the explorer control for the injected IProjectExplorer and assigns it as DataContext only
 * when Loaded fires, so the assignment repeats on every Loaded.
 */
using System.Windows.Controls;
using BBInterfaceNET.ProjectExplorer.ViewModels;
using ExplorerInfrastructure;
using System.Windows;

namespace BBInterfaceNET.ProjectExplorer.Views
{
    /// <summary>
    /// Interaction logic for ExplorerView.xaml
    /// </summary>
    public partial class ExplorerView : UserControl, IView
    {
        public ExplorerView(IProjectExplorer viewModel)
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                this.DataContext = viewModel;
            };

            
        }

        /// <summary>
        /// Forwards the IView contract to the control's own DataContext.
        /// </summary>
        object IView.DataContext
        {
            get
            {
                return DataContext;
            }
            set
            {
                DataContext = value;
            }
        }
    }
}
