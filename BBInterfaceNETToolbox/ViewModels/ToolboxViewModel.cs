/*
 * View model exposing the toolbox entries, which are loaded on first read, sorted by description
 * and grouped by category through the list's default collection view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using BBInterfaceNET.CommonServices;
using BaseTypesLib.Model;
using System.Windows;

namespace BBInterfaceNET.Toolbox.ViewModels
{
	public class ToolboxViewModel
	{
		private IToolboxService toolboxService;
		
		public ToolboxViewModel(IToolboxService toolboxService)
		{
			this.toolboxService = toolboxService;
		}		
		
		List<ToolboxItem> items;
		public List<ToolboxItem> Items
		{
			get
			{
				if (items == null)
				{
					items = toolboxService.GetItems().OrderBy(p => p.Description).ToList();
					// Controls bound to this same list share its default view, so they show these
					// category groups.
					CollectionView view = CollectionViewSource.GetDefaultView(items) as CollectionView;
					if (view != null)
						view.GroupDescriptions.Add(new PropertyGroupDescription("Category"));
				}
				return items;
			}
		}
	}
}
