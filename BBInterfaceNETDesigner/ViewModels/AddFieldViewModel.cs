/*
 * Backs the add-field dialog: the toolbox service supplies the item list on first access, the list
 * is cached, and the selection defaults to the first item.
 */
using System.Collections.Generic;
using System.Linq;
using BBInterfaceNET.CommonServices;
using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.Designer.ViewModels
{
	public class AddFieldViewModel : NotificationObject
	{
#region Fields
		private ToolboxItem selItem;
		private List<ToolboxItem> items;
		private IToolboxService toolboxService;

#endregion
		public AddFieldViewModel(IToolboxService toolboxService)
		{
			this.toolboxService = toolboxService;
		}

		public List<ToolboxItem> Items
		{
			get
			{
				// A null result from GetItems is not cached, so the next access asks the service
				// again.
				if (items == null)
					items = toolboxService.GetItems();
				return items;
			}
		}

		public ToolboxItem SelectedItem
		{
			get
			{
				// With no items, FirstOrDefault leaves the selection null, so every read retries;
				// if null is assigned later, the next read falls back to the first item.
				if (selItem == null)
					selItem = Items.FirstOrDefault();

				return selItem;
			}
			set
			{
				if (selItem != value)
				{
					selItem = value;
					RaisePropertyChanged(() => SelectedItem);
				}
			}
		}
	}
}
