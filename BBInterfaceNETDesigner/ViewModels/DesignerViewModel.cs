/*
 * Keeps the list of open documents and tracks which one is selected, reacting to project and file
 * events from the event aggregator. Opened or created files get a document view model from the
 * container, which is configured from the shared project info and hooked to FileClosed. Closing a
 * file, deleting it or closing the project all end in OnFileClosed, which drops the document from
 * Files. Changing SelectedFile flips IsActive on the old and new documents and points the layout
 * view at the new one. When the last document goes, document-changed and field-selected events are
 * published with null payloads.
 */
using System;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using BBInterfaceNET.Events;
using BBInterfaceNET.Events.Commands;
using ExplorerInfrastructure;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Events;
using BaseTypesLib.Model;
using Unity;
using BBInterfaceNET.CommonServices;

namespace BBInterfaceNET.Designer.ViewModels
{
	public class DesignerViewModel : NotificationObject
	{
#region Fields
		private ObservableCollection<DocumentViewModel> files;
		private DocumentViewModel selFile;
		private IUnityContainer container;
		private IDesignerPersistenceService persistenceService;
		private IEventAggregator eventAggregator;
#endregion

#region Constructor
		public DesignerViewModel(IEventAggregator eventAggregator, IUnityContainer container, IDesignerPersistenceService persistenceService )
		{
			this.eventAggregator = eventAggregator;
			this.container = container;
			this.files = new ObservableCollection<DocumentViewModel>();
			this.persistenceService = persistenceService;

			CloseProjectEvent closeProjectEvent = eventAggregator.GetEvent<CloseProjectEvent>();
			// Handlers are marshalled to the UI thread, so Files and SelectedFile change there
			// whichever thread publishes.
			closeProjectEvent.Subscribe(OnProjectClosed, ThreadOption.UIThread);

			FileOpenedEvent fileOpenedEvent = eventAggregator.GetEvent<FileOpenedEvent>();
			fileOpenedEvent.Subscribe(OnFileOpened, ThreadOption.UIThread);

			FileDeletedEvent fileDeletedEvent = eventAggregator.GetEvent<FileDeletedEvent>();
			fileDeletedEvent.Subscribe(OnFileDeleted, ThreadOption.UIThread);

			FileRenamedEvent fileRenamedEvent = eventAggregator.GetEvent<FileRenamedEvent>();
			fileRenamedEvent.Subscribe(OnFileRenamed, ThreadOption.UIThread);

			FileCreatedEvent fileCreatedEvent = eventAggregator.GetEvent<FileCreatedEvent>();
			fileCreatedEvent.Subscribe(OnFileCreated, ThreadOption.UIThread);

			// On each SelectedFile change, the view registered under the name "LayoutView" is
			// resolved and its data context is set to the new selection, which may be null.
			PropertyChanged += (s, a) =>
				   {
					   if (a.PropertyName == "SelectedFile")
					   {
						   IView layoutView = container.Resolve<IView>("LayoutView");

						   if (layoutView != null)
						   {
							   layoutView.DataContext = SelectedFile;
						   }
					   }
				   };
		}
#endregion

#region Properties
		public ObservableCollection<DocumentViewModel> Files
		{
			get { return files; }
		}
		
		public DocumentViewModel SelectedFile
		{
			get
			{
				return selFile;
			}
			set
			{
				// The outgoing document is deactivated before the incoming one is activated, so
				// their IsActiveChanged handlers run in that order.
				if (selFile != value)
				{
					if (selFile != null)
						selFile.IsActive = false;

					selFile = value;
					if (selFile != null)
						selFile.IsActive = true;
					RaisePropertyChanged(() => SelectedFile);
				}
			}
		}

#endregion

#region Public Methods
		public void OnProjectClosed(string projPath)
		{
			// Copied to an array first, because each close can remove its document from files
			// through FileClosed, and that would break enumeration of the live collection.
			DocumentViewModel[] models = files.ToArray();

			foreach (DocumentViewModel doc in models)
			{
				// A document whose CloseOverride sets Cancel stays open and in the list.
				doc.CloseCommand.Execute();
			}
		}

		public void OnFileCreated(string filePath)
		{
			ProjectInfo project = ProjectInfo.GetInstance();
			// The file gets its initial content before any view model is created for it.
			persistenceService.WriteInitialFileData(filePath);

			// Created files always get a FileDesignerViewModel, whatever their extension.
			FileDesignerViewModel desVM = container.Resolve<FileDesignerViewModel>();
			// Screen size is truncated to int; for example, a width of 320.7 becomes 320.
			desVM.DisplayWidth = (int)project.ScreenSize.Width;
			desVM.DisplayHeight = (int)project.ScreenSize.Height;
			desVM.FontSize = project.FontSize;
			// ProjectRoot is the folder holding the project file; for example, C:\p\app.proj gives
			// C:\p.
			desVM.ProjectRoot = System.IO.Path.GetDirectoryName(project.Path);
			desVM.FilePath = filePath;
			desVM.FileClosed += OnFileClosed;
			Files.Add(desVM);
			SelectedFile = desVM;
		}

		public void OnFileOpened(string filePath)
		{
			ProjectInfo project = ProjectInfo.GetInstance();
			string projRoot = System.IO.Path.GetDirectoryName(project.Path);
			DocumentViewModel	desVM = null;

			// The extension test ignores case, so "Main.BBFX" opens in the form designer; any
			// other extension opens in the image designer.
			if (filePath.ToLower().EndsWith(".bbfx"))
			{
				desVM = container.Resolve<FileDesignerViewModel>();
				((FileDesignerViewModel)desVM).DisplayWidth = (int)project.ScreenSize.Width;
				((FileDesignerViewModel)desVM).DisplayHeight = (int)project.ScreenSize.Height;
				((FileDesignerViewModel)desVM).FontSize = project.FontSize;
			}
			else
				desVM = container.Resolve<ImageDesignerViewModel>();
			desVM.FilePath = filePath;
			desVM.ProjectRoot = projRoot;
			desVM.FileClosed += OnFileClosed;

			// Paths are compared without regard to case; if the file is already open, the existing
			// document is selected and the new view model is not added.
			var exists = Files.Where(p => p.FilePath.ToLower().Equals(filePath.ToLower())).ToList();

			
			if (!exists.Any())
			{
				Files.Add(desVM);
				SelectedFile = desVM;
			}
			else
			{
				SelectedFile = exists.First();
			}
		}

		public void OnFileDeleted(string filePath)
		{
			// With no match nothing happens; if two open documents match the path without regard
			// to case, SingleOrDefault throws.
			var doc = files.Where(p => p.FilePath.ToLower().Equals(filePath.ToLower())).
					SingleOrDefault();


			if (doc != null)
			{
				// only remove from model and not from file system since it has been already removed from there
				// The document leaves the global commands, so neither Save All writes it back nor its
				// unsaved changes hold up shutdown, and it is dropped as a closed one.
				InfrastructureCommands.SaveAllCommand.UnregisterCommand(doc.SaveCommand);
				InfrastructureCommands.SaveCommand.UnregisterCommand(doc.SaveCommand);
				InfrastructureCommands.ShutdownCommand.UnregisterCommand(doc.ShutdownCommand);
				// This goes through the same removal path as a user close, including the events
				// sent when the list becomes empty, but skips CloseOverride, so nothing can cancel
				// it.
				OnFileClosed(doc, EventArgs.Empty);
			}
		}

		public void OnFileRenamed(FileDataInfo fileData)
		{
			// rename the file and save it
			var doc = Files.Where(p => p.FilePath.ToLower().Equals(fileData.OldPath.ToLower())).
				SingleOrDefault();

			if (doc != null)
			{
				// FilePath is updated before SaveCommand runs, so the save sees the new path; the
				// save does nothing unless CanSaveOverride is true.
				doc.FilePath = fileData.NewPath;
				doc.SaveCommand.Execute();
			}
		}
#endregion

#region Private Methods
		/// <summary>
		/// Handles FileClosed from documents; a sender that is not a DocumentViewModel is ignored.
		/// </summary>
		private void OnFileClosed(object sender, EventArgs args)
		{
			DocumentViewModel vm = sender as DocumentViewModel;
			if (vm == null)
				return;

			// unsubscribe from events
			vm.FileClosed -= OnFileClosed;

			// remove the file since it has been closed
			Files.Remove(vm);

			// Only the close that empties the collection publishes, with null payloads for both
			// the document and the field.
			if (Files.Count == 0)
			{
				eventAggregator
					.GetEvent<DocumentChangedEvent>()
					.Publish(null);
				eventAggregator
					.GetEvent<FieldSelectedEvent>()
					.Publish(null);
			}
		}
#endregion
	}
}
