/*
 * Code-behind for the form designer view; it only loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BBInterfaceNET.Designer.Views
{
	public partial class FileDesignerView : UserControl
	{
		public FileDesignerView()
		{
			InitializeComponent();	
		}
	}
}
