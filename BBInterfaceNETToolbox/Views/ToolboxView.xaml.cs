/*
 * Hosts the toolbox view model and sets it as DataContext only once the control has loaded.
 */
using System.Windows.Controls;
using BBInterfaceNET.Toolbox.ViewModels;

namespace BBInterfaceNET.Toolbox.Views
{
	public partial class ToolboxView : UserControl
	{
		public ToolboxView(ToolboxViewModel viewModel)
		{
			InitializeComponent();
			
			this.Loaded += (s, e) => { this.DataContext = viewModel; };
		}
	}
}
