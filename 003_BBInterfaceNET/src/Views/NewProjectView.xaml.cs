using System.Windows;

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
        /// OK closes the dialog with a true result; Cancel closes it with false.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
