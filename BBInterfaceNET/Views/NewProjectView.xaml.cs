using System.Windows;
using BBInterfaceNET.ViewModels;

namespace BBInterfaceNET.Views
{
    /// <summary>
    /// Interaction logic for NewProjectView.xaml
    /// </summary>
    public partial class NewProjectView : Window
    {
        public NewProjectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK closes the dialog with a true result once a name and a location are given; Cancel
        /// closes it with false.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            NewProjectViewModel viewModel = (NewProjectViewModel)DataContext;
            if (!string.IsNullOrWhiteSpace(viewModel.ProjectName) && !string.IsNullOrWhiteSpace(viewModel.ProjectPath))
                this.DialogResult = true;
        }
    }
}
