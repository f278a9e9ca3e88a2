/*
 * Holds the field shown in the properties window and relays edits made to it. It subscribes to
 * FieldSelectedEvent on the UI thread and stores each payload as SelectedField, raising change
 * notification only when the reference differs. RaiseFieldPropertyChanged, called by the grid
 * behavior on each edit, publishes the new and old values as a FieldChangedEvent for its
 * subscribers.
 */
using System;
using Microsoft.Practices.Prism.Events;
using BBInterfaceNET.Events;
using BaseTypesLib.Model;
using Microsoft.Practices.Prism.ViewModel;
using BBInterfaceNET.Events.Model;
using System.Windows.Forms;

namespace BBInterfaceNET.PropertiesWindow.ViewModels
{
    public class PropertiesViewModel : NotificationObject
    {
        private IEventAggregator eventAggregator;
        private BaseTypesLib.Model.Field selField;

        public PropertiesViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            eventAggregator.GetEvent<FieldSelectedEvent>().Subscribe(OnSelectedFieldChanged, ThreadOption.UIThread);
        }

        public void RaiseFieldPropertyChanged(object newValue, object oldValue)
        {
            eventAggregator.GetEvent<FieldChangedEvent>().Publish(new FieldChangedData()
            {
                NewValue = newValue,
                OldValue = oldValue
            });
        }

        public void OnSelectedFieldChanged(BaseTypesLib.Model.Field selField)
        {
            SelectedField = selField;
        }

        public Field SelectedField
        {
            get { return selField; }
            set
            {
                // This is a reference comparison, so selecting the same field again raises no
                // notification.
                if (selField != value)
                {
                    selField = value;
                    RaisePropertyChanged(() => SelectedField);
                }
            }
        }
    }
}
