/*
 * Backs the editor for one screen layout file: it loads a field tree on first use, lets the user
 * select, add, delete, reorder and expand fields, and saves the tree back through the persistence
 * service. Every edit path sets IsDirty, which enables the save command and makes shutdown and
 * close either refuse or ask to save. Selection is kept in one field and mirrored into each
 * field's IsSelected flag. Each change of selection is published as a FieldSelectedEvent. When the
 * document becomes active it republishes its screen and selection, so other views follow whichever
 * document is in front.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Unity;
using BaseTypesLib.Model;
using BBInterfaceNET.CommonServices;
using BBInterfaceNET.Designer.Services;
using BBInterfaceNET.Events;
using BBInterfaceNET.Events.Model;
using ExplorerInfrastructure;

namespace BBInterfaceNET.Designer.ViewModels
{
    public class FileDesignerViewModel : DocumentViewModel
    {
        private bool isDirty = false;
        private Field selectedField;
        /// <summary>
        /// Cache for the loaded tree; filled on the first read of Screen and read directly by the
        /// expand command so that check does not trigger a load.
        /// </summary>
        private Field theScreen = null;
        private int displayWidth;
        private int displayHeight;

        private readonly IEventAggregator eventAggregator;
        private readonly IDesignerPersistenceService persistenceService;
        private IUnityContainer container;
        private IAddFieldService addFieldService;

        private DelegateCommand upCmd;
        private DelegateCommand downCmd;
        private DelegateCommand<object> selCmd;
        private DelegateCommand addCmd;
        private DelegateCommand deleteCmd;
        private bool isExpanded = false;
        private DelegateCommand expandCmd;
        private int fontSize;

        public FileDesignerViewModel(IEventAggregator eventAggregator,
            IDesignerPersistenceService persistenceService,
            IUnityContainer container,
            IAddFieldService addFieldService)
        {
            this.addFieldService = addFieldService;
            this.container = container;
            this.eventAggregator = eventAggregator;
            this.persistenceService = persistenceService;
            // Field edits made elsewhere arrive through this event, which is how property changes
            // mark this document dirty.
            eventAggregator.GetEvent<FieldChangedEvent>().Subscribe(this.OnFieldPropertiesChanged);
        }

        public void OnFieldPropertiesChanged(FieldChangedData data)
        {
            // The event is shared by all open documents, so only the active one takes the change
            // as its own.
            if (this.IsActive)
                this.IsDirty = true;
        }

        protected override void ShutdownOverride(CancelEventArgs args)
        {
            // Unsaved changes block shutdown outright; no save prompt is offered on this path.
            if (this.IsDirty)
                args.Cancel = true;
        }

        public int DisplayWidth
        {
            get
            {
                return displayWidth;
            }
            set
            {
                if (displayWidth != value)
                {
                    displayWidth = value;
                    RaisePropertyChanged("DisplayWidth");
                }
            }
        }

        public int DisplayHeight
        {
            get
            {
                return displayHeight;
            }
            set
            {
                if (displayHeight != value)
                {
                    displayHeight = value;
                    RaisePropertyChanged("DisplayHeight");
                }
            }
        }

        public int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                if (fontSize != value)
                {
                    fontSize = value;
                    RaisePropertyChanged("FontSize");
                }
            }
        }

        public Field Screen
        {
            get
            {
                // If LoadFile returns null the cache stays empty, so each later read tries to load
                // again.
                if (theScreen == null)
                {
                    theScreen = persistenceService.LoadFile(this.FilePath);
                }
                return theScreen;
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                if (isDirty != value)
                {
                    isDirty = value;
                    this.RaisePropertyChanged(() => this.IsDirty);
                    // Save availability comes from CanSaveOverride, which reads IsDirty, so the
                    // command must re-query whenever the flag flips.
                    this.SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        protected override void SaveOverride()
        {
            // The `as` cast yields null when the root is not a MainScreen. If Save reports
            // failure, IsDirty stays true and the document still counts as modified.
            bool saved = persistenceService.Save(this.FilePath, Screen as MainScreen);
            if (saved)
                this.IsDirty = false;
            else
                Debug.WriteLine("Error saving the file");
        }

        protected override bool CanSaveOverride
        {
            get { return this.IsDirty; }
        }

        protected override void CloseOverride(CancelEventArgs args)
        {
            if (this.IsDirty)
            {
                var service = container.Resolve<IConfirmationService>();
                service.ShowConfirmationDialog("Close File", "The file has been modified. Do you want to save before closing?", 
                    (res) => 
                    { 
                        // A null answer means the dialog was cancelled, which aborts the close.
                        // True saves first, then closes, unless the save failed and left the file
                        // dirty. False closes and discards the changes.
                        if (!res.HasValue)
                            args.Cancel = true;
                        else if (res.HasValue && res.Value)
                            { SaveOverride(); args.Cancel = this.IsDirty; }
                        else
                        { }
                    });
            }
        }

        protected override void OnIsActiveChanged()
        {
            base.OnIsActiveChanged();

            // Ties the save command to this document's activation so only the front document
            // responds to it.
            SaveCommand.IsActive = this.IsActive;

            if (this.IsActive)
            {
                if (Screen != null)
                    eventAggregator.GetEvent<DocumentChangedEvent>().Publish(Screen as MainScreen);

                // Publishes even when nothing is selected, so listeners clear any selection left
                // by the previously active document.
                eventAggregator.GetEvent<FieldSelectedEvent>().Publish(selectedField);
            }
        }

        /// <summary>
        /// The four command fields are created lazily by their property getters. This method
        /// expects those getters to have been read already, for example by bindings.
        /// </summary>
        public void InvalidateCommands()
        {
            addCmd.RaiseCanExecuteChanged();
            deleteCmd.RaiseCanExecuteChanged();
            upCmd.RaiseCanExecuteChanged();
            downCmd.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A drop is an edit, so unlike a plain selection change it also marks the document dirty.
        /// The dropped field must not be null.
        /// </summary>
        public void FieldDropped(Field field)
        {
            if (SelectedField != null)
            {
                SelectedField.IsSelected = false;
            }
            SelectedField = field;
            SelectedField.IsSelected = true;
            this.IsDirty = true;
            this.InvalidateCommands();
            eventAggregator.GetEvent<FieldSelectedEvent>().Publish(SelectedField);
        }

        public void SelectionChanged(Field field)
        {
            // Reselecting the current field does nothing and publishes no event. A null argument
            // would fail on the IsSelected assignment below.
            if (SelectedField == field)
                return;
            if (SelectedField != null)
                SelectedField.IsSelected = false;

            SelectedField = field;
            SelectedField.IsSelected = true;
            this.InvalidateCommands();
            eventAggregator.GetEvent<FieldSelectedEvent>().Publish(SelectedField);
        }

        public void ClearSelection()
        {
            if (SelectedField != null)
            {
                SelectedField.IsSelected = false;
                SelectedField = null;
            }
            // Publishes null even when nothing was selected, so listeners always end with an empty
            // selection.
            eventAggregator.GetEvent<FieldSelectedEvent>().Publish(null);
        }

        /// <summary>
        /// Wraps the optional banner field in a one-item list for list-style binding. It returns
        /// null when absent and builds a new list on each read. The cast assumes the root is a
        /// MainScreen.
        /// </summary>
        public List<Field> Banner
        {
            get
            {
                MainScreen theScreen = (MainScreen)Screen;
                if (theScreen.Banner == null)
                    return null;
                return new List<Field>() { theScreen.Banner };
            }
        }

        public List<Field> Title
        {
            get
            {
                MainScreen theScreen = (MainScreen)Screen;
                if (theScreen.Title == null)
                    return null;
                return new List<Field>() { theScreen.Title };
            }
        }

        public List<Field> Status
        {
            get
            {
                MainScreen theScreen = (MainScreen)Screen;
                if (theScreen.Status == null)
                    return null;
                return new List<Field>() { theScreen.Status };
            }
        }

        private DelegateCommand addBanner;
        public ICommand AddBannerCommand
        {
            get
            {
                // These commands have no can-execute check, so they are always enabled, and they
                // replace an existing field in that slot.
                if (addBanner == null)
                    addBanner = new DelegateCommand(OnAddBanner);
                return addBanner;
            }
        }
        private DelegateCommand addTitle;
        public ICommand AddTitleCommand
        {
            get
            {
                if (addTitle == null)
                    addTitle = new DelegateCommand(OnAddTitle);
                return addTitle;
            }
        }
        private DelegateCommand addStatus;
        public ICommand AddStatusCommand
        {
            get
            {
                if (addStatus == null)
                    addStatus = new DelegateCommand(OnAddStatus);
                return addStatus;
            }
        }

        private void OnAddBanner()
        {
            // A cancelled dialog, or a type that cannot be built, yields null and leaves the
            // screen untouched.
            Field field = GetTypeFromDialog();
            if (field != null)
            {
                ((MainScreen)Screen).Banner = field;
                // Banner returns a new list from the current slot, so raising the change is enough
                // for the view to read it again.
                this.RaisePropertyChanged("Banner");
                this.IsDirty = true;
            }
        }

        private void OnAddTitle()
        {
            Field field = GetTypeFromDialog();
            if (field != null)
            {
                ((MainScreen)Screen).Title = field;
                this.RaisePropertyChanged("Title");
                this.IsDirty = true;
            }
        }

        private void OnAddStatus()
        {
            Field field = GetTypeFromDialog();
            if (field != null)
            {
                ((MainScreen)Screen).Status = field;
                this.RaisePropertyChanged("Status");
                this.IsDirty = true;
            }
        }

        public ICommand UpCommand
        {
            get
            {
                if (upCmd == null)
                    upCmd = new DelegateCommand(OnUpCommand, CanUp);
                return upCmd;
            }
        }

        private void OnUpCommand()
        {
            var selField = selectedField;
            var manager = selField.Manager;
            if (manager == null)
                return;
            // The index comes from a snapshot list taken before the removal.
            var idx = manager.Fields.ToList<Field>().IndexOf(selField);
            manager.RemoveField(selField);
            // Example: with fields [A,B,C] and C selected, idx is 2. Removal leaves [A,B], and
            // inserting at 1 gives [A,C,B]. CanUp keeps idx above 0, so the target is never
            // negative.
            manager.InsertField(idx - 1, selField);

            IsDirty = true;
            InvalidateCommands();
        }

        private bool CanUp()
        {
            Field selField = selectedField;
            // Disabled for a field with no manager (a root or slot field) and for the first child.
            // The Count > 1 test follows from the index test, since index 0 is excluded.
            if (selField != null && selField.Manager != null && selField.Manager.Fields.Count > 1 &&
                selField.Manager.Fields.ToList<Field>().IndexOf(selField) > 0)
                return true;
            return false;
        }

        public ICommand DownCommand
        {
            get
            {
                if (downCmd == null)
                    downCmd = new DelegateCommand(OnDownCommand, CanDown);
                return downCmd;
            }
        }

        private void OnDownCommand()
        {
            var selField = selectedField;
            var manager = selField.Manager;
            if (manager == null)
                return;
            // The index comes from a snapshot taken before the removal.
            var idx = manager.Fields.ToList<Field>().IndexOf(selField);
            manager.RemoveField(selField);
            // Example: with [A,B,C] and B selected, idx is 1. Removal leaves [A,C], and inserting
            // at 2 gives [A,C,B], so B moves past its old next neighbour.
            manager.InsertField(idx + 1, selField);

            IsDirty = true;
            InvalidateCommands();
        }

        private bool CanDown()
        {
            Field selField = selectedField;
            // The last child cannot move down, so idx + 1 always lands inside the list after the
            // removal.
            if (selField != null && selField.Manager != null && selField.Manager.Fields.Count > 1 && 
                selField.Manager.Fields.ToList<Field>().IndexOf(selField) < selField.Manager.Fields.Count - 1)
                return true;
            return false;
        }

        public ICommand AddCommand
        {
            get
            {
                if (addCmd == null)
                    addCmd = new DelegateCommand(OnAdd, CanAdd);
                return addCmd;
            }
        }

        private Field GetTypeFromDialog()
        {
            // A fresh dialog view model is resolved on each call, so no choice from an earlier
            // dialog carries over.
            var viewModel = container.Resolve<AddFieldViewModel>();
            bool result = addFieldService.ShowAddFieldView(viewModel);

            if (result == false)
                return null;

            var typeFound = viewModel.SelectedItem.Type;
            if (typeFound == null)
                return null;
            // The chosen type is built through reflection with its parameterless constructor. A
            // type without one, or one that is not a Field, gives null instead of throwing.
            var c = typeFound.GetConstructor(Type.EmptyTypes);
            if (c != null)
            {
                return c.Invoke(null) as Field;
            }
            return null;
        }

        private void OnAdd()
        {
            Field field = GetTypeFromDialog();
            if (field != null)
                AddFieldToScreen(field);
        }

        private void AddFieldToScreen(Field field)
        {
            field.IsSelected = true;
            // A selected manager takes the new field as a child. Any other selection gets it as a
            // sibling in its parent manager, which CanAdd guarantees exists.
            Manager manager = SelectedField as Manager;
            if (manager != null)
            {
                manager.AddField(field);
            }
            else
            {
                SelectedField.Manager.AddField(field);
            }
            // The new field was already flagged as selected above, so only the previous selection
            // needs clearing before the swap.
            if (this.SelectedField != null)
                this.SelectedField.IsSelected = false;
            SelectedField = field;
            this.IsDirty = true;
            eventAggregator.GetEvent<FieldSelectedEvent>().Publish(SelectedField);
            this.InvalidateCommands();
        }

        private bool CanAdd()
        {
            // Adding needs a selection to decide where the field goes: a manager, or a field inside
            // one. A banner, title or status field that is not a manager has neither.
            if (SelectedField == null || !(SelectedField is Manager) && SelectedField.Manager == null)
                return false;

            return true;
        }

        public ICommand DeleteCommand
        {
            get
            {
                if (deleteCmd == null)
                    deleteCmd = new DelegateCommand(OnDelete, CanDelete);
                return deleteCmd;
            }
        }

        public void OnDelete()
        {
            if (SelectedField == null)
                return;

            MainScreen ms = Screen as MainScreen;
            // Fields with a manager are removed from their parent. Otherwise the field is matched
            // by reference against the three MainScreen slots, and a matching slot is emptied and
            // its list property refreshed.
            if (SelectedField.Manager != null)
            {
                SelectedField.Manager.RemoveField(SelectedField);
            }
            else if (SelectedField == ms.Banner)
            {
                ms.Banner = null;
                this.RaisePropertyChanged("Banner");
            }
            else if (SelectedField == ms.Title)
            {
                ms.Title = null;
                this.RaisePropertyChanged("Title");
            }
            else if (SelectedField == ms.Status)
            {
                ms.Status = null;
                this.RaisePropertyChanged("Status");
            }

            // Selection is cleared and the document marked dirty whether or not a branch matched.
            SelectedField = null;
            eventAggregator.GetEvent<FieldSelectedEvent>().Publish(null);
            this.IsDirty = true;
            this.InvalidateCommands();
        }

        public bool CanDelete()
        {
            // The root MainScreen is the only field that can never be deleted.
            if (SelectedField == null || SelectedField is MainScreen)
                return false;
            return true;
        }

        public ICommand SelectedCommand
        {
            get
            {
                // The parameter is an untyped object from the view, so filtering happens in
                // OnSelectionChanged and the command itself is always enabled.
                if (selCmd == null)
                    selCmd = new DelegateCommand<object>(OnSelectionChanged, (p) => { return true; });
                return selCmd;
            }
        }

        protected Field SelectedField
        {
            get 
            { 
                return selectedField; 
            }
            set 
            {
                // Stores the selection only and raises no notification. Callers update IsSelected,
                // publish the event and re-query the commands themselves.
                if (selectedField == value)
                    return;

                selectedField = value; 
            }
        }

        private void OnSelectionChanged(object data)
        {
            // Ignores parameters that are not Fields, including null, and reselection of the
            // current field.
            if (data is Field == false || data == SelectedField)
                return;
            if (SelectedField != null)
                SelectedField.IsSelected = false;
            SelectedField = data as Field;
            SelectedField.IsSelected = true;
            this.InvalidateCommands();
            eventAggregator.GetEvent<FieldSelectedEvent>().Publish(SelectedField);
        }

        public ICommand ExpandCommand
        {
            get
            {
                if (expandCmd == null)
                    expandCmd = new DelegateCommand(() =>
                    {
                        // Each execution toggles between expanded and collapsed.
                        IsExpanded = !IsExpanded;
                    },
                    () =>
                    {
                        // Reads the cached tree rather than Screen, so this check never causes a
                        // file load and stays disabled until something has read Screen.
                        return theScreen != null;
                    });
                return expandCmd;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    RaisePropertyChanged(() => IsExpanded);
                    // ExpandedString is derived from this flag, so it needs its own notification
                    // to refresh.
                    RaisePropertyChanged(() => ExpandedString);
                }
            }
        }

        public string ExpandedString
        {
            get
            {
                // Shows "-" when expanded, meaning click to collapse, and "+" when collapsed.
                return isExpanded ? "-" : "+";
            }
        }
    }
}
