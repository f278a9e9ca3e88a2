/*
 * Shows the add-field window modally, with the given view model as its data context, and reports
 * whether the user confirmed it.
 */
using BBInterfaceNET.CommonServices;
using BBInterfaceNET.Designer.ViewModels;
using BBInterfaceNET.Designer.Views;

namespace BBInterfaceNET.Designer.Services
{
	public class AddFieldService : IAddFieldService
	{
		public bool ShowAddFieldView( AddFieldViewModel vm )
		{
			var view = new AddFieldView();
			view.DataContext = vm;

			bool? result = view.ShowDialog();
			// A null dialog result counts as not confirmed.
			if ( result != null && result.Value )
				return true;
			else
				return false;
		}
	}
}
