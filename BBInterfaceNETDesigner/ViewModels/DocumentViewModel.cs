/*
 * Base for every open document. The constructor creates the shutdown and save commands and
 * registers them with the global Shutdown, Save and SaveAll composite commands; closing
 * unregisters them and raises FileClosed. Subclasses supply behaviour through the Override hooks,
 * which do nothing by default, and through CanSaveOverride, which is false by default, so saving
 * stays off unless a subclass overrides it. IsActive raises IsActiveChanged through a virtual hook
 * that subclasses extend.
 */
using System;
using System.ComponentModel;
using BBInterfaceNET.CommonServices;
using BBInterfaceNET.Events.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.Designer.ViewModels
{
	public abstract class DocumentViewModel : NotificationObject, Microsoft.Practices.Prism.IActiveAware
	{
		private string filePath;
		private string projectRoot;
		private bool isActive;
		private DelegateCommand<CancelEventArgs> shutdownCmd;
		private DelegateCommand closeCmd;
		private DelegateCommand saveCmd;

# region Public Events
		/// <summary>
		/// Starts with an empty delegate, so OnClose can raise it without a null check.
		/// </summary>
		public event EventHandler FileClosed = delegate { };
# endregion

# region Public Events
		public event EventHandler IsActiveChanged;
# endregion

		public DocumentViewModel()
		{
			shutdownCmd = new DelegateCommand<CancelEventArgs>(ShutdownOverride);
			// CanExecute reads CanSaveOverride each time it is queried.
			saveCmd = new DelegateCommand(OnSaveCommand, () => CanSaveOverride);

			// Every instance joins the global commands when it is constructed and stays registered
			// until OnClose or the designer's deletion handler unregisters it.
			InfrastructureCommands.ShutdownCommand.RegisterCommand(shutdownCmd);
			InfrastructureCommands.SaveAllCommand.RegisterCommand(saveCmd);
			InfrastructureCommands.SaveCommand.RegisterCommand(saveCmd);
		}
		
# region Properties
		public string ProjectRoot
		{
			get { return projectRoot; }
			set { projectRoot = value; }
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				if (filePath != value)
				{
					filePath = value;
					RaisePropertyChanged(() => FilePath);
				}
			}
		}

		public DelegateCommand<CancelEventArgs> ShutdownCommand
		{
			get
			{
				return shutdownCmd;
			}
		}

		public DelegateCommand CloseCommand
		{
			get
			{
				// Created lazily on first access; unlike the save and shutdown commands, it is not
				// registered globally.
				if (closeCmd == null)
					closeCmd = new DelegateCommand(OnClose);
				return closeCmd;
			}
		}

		public DelegateCommand SaveCommand
		{
			get
			{
				return saveCmd;
			}
		}
# endregion

# region Private Methods
		private void OnClose()
		{
			// A fresh args object lets CloseOverride veto the close by setting Cancel.
			CancelEventArgs args = new CancelEventArgs();

			// Request close
			CloseOverride(args);

			if (args.Cancel == false)
			{
				// Unregister from global commands
				InfrastructureCommands.SaveAllCommand.UnregisterCommand(SaveCommand);
				InfrastructureCommands.SaveCommand.UnregisterCommand(SaveCommand);
				InfrastructureCommands.ShutdownCommand.UnregisterCommand(ShutdownCommand);
				// Raised last, after unregistering, so listeners that drop the document see it
				// already detached from the global commands.
				FileClosed(this, EventArgs.Empty);
			}
		}
		private void OnSaveCommand()
		{
			// Checked again because Execute can be called directly, as after a rename, without
			// consulting CanExecute.
			if (CanSaveOverride)
				SaveOverride();
		}
# endregion

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				// Only a real change raises the event, so setting the same value twice notifies
				// once.
				if (isActive != value)
				{
					isActive = value;
					OnIsActiveChanged();
				}
			}
		}
# region Protected Methods
		protected virtual void OnIsActiveChanged()
		{
			if (IsActiveChanged != null)
				IsActiveChanged(this, EventArgs.Empty);
		}

		protected virtual void ShutdownOverride(CancelEventArgs args)
		{
		}

		protected virtual void CloseOverride(CancelEventArgs args)
		{
		}

		protected virtual void SaveOverride()
		{
		}

		protected virtual bool CanSaveOverride
		{
			get { return false; }
		}
#endregion
	}
}
