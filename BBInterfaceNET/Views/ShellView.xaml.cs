using System.Windows;
using BBInterfaceNET.Events.Commands;

namespace BBInterfaceNET.Views
{
    /// <summary>
    /// Interaction logic for ShellView.xaml
    /// </summary>
    public partial class ShellView : Window
    {
        /// <summary>
        /// Exit closes the window, and closing asks every open editor through the shutdown
        /// command: one with unsaved changes cancels it.
        /// </summary>
        public ShellView(ShellViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            viewModel.Shutdown += (s, e) => Close();
            Closing += (s, e) => InfrastructureCommands.ShutdownCommand.Execute(e);
        }
    }
}
