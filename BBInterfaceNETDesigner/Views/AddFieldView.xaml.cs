/*
 * Window whose OK and Cancel buttons set DialogResult to true or false. Setting it closes a window
 * shown with ShowDialog, which then returns that value.
 */
using System.Windows;
using System.Windows.Controls;
using BBInterfaceNET.Designer.ViewModels;

namespace BBInterfaceNET.Designer.Views
{
    /// <summary>
    /// Interaction logic for AddFieldView.xaml
    /// </summary>
    public partial class AddFieldView : Window
    {
        public AddFieldView()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
