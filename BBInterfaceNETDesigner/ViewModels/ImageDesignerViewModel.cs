/*
 * Document view model for non-form files with no save support; each time it becomes active, it
 * publishes document-changed and field-selected events with null payloads.
 */
using BBInterfaceNET.Events;
using Microsoft.Practices.Prism.Events;

namespace BBInterfaceNET.Designer.ViewModels
{
	public class ImageDesignerViewModel : DocumentViewModel
	{
#region Variables
		private IEventAggregator eventAggregator;
#endregion

		public ImageDesignerViewModel(IEventAggregator eventAggregator)
		{
			this.eventAggregator = eventAggregator;

		}

		protected override void OnIsActiveChanged()
		{
			base.OnIsActiveChanged();
			if (IsActive)
			{
				eventAggregator
					.GetEvent<DocumentChangedEvent>()
					.Publish(null);
				eventAggregator
					.GetEvent<FieldSelectedEvent>()
					.Publish(null);
			}
		}
	}
}
