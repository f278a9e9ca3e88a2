/*
 * Shell view model that exposes the main menu commands and drives the project lifecycle and code
 * generation. Each command is built on first access and cached. The project explorer, code
 * generator and dispatcher are resolved from the Unity container at the time of use. Creating,
 * opening or closing a project goes through the explorer and then raises CanExecuteChanged on
 * Generate and Close Project, because both are enabled only while the explorer reports an open
 * project. Generation sets Generating, saves everything, and clears the flag through the
 * dispatcher when the generator calls back.
 */
using System;
using System.Reflection;
using System.Windows;
using BBInterfaceNET.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using BBInterfaceNET.Events;
using BBInterfaceNET.Events.Commands;
using System.IO;
using BBInterfaceNET.Services;
using ExplorerInfrastructure;

namespace BBInterfaceNET
{
    public class ShellViewModel : NotificationObject
    {
        private bool generating = false;
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, so setting it to its
        /// current value notifies nobody.
        /// </summary>
        public bool Generating
        {
            get { return generating; }
            set
            {
                if (generating != value)
                {
                    generating = value;
                    RaisePropertyChanged("Generating");
                }
            }
        }

        CommandViewModel newProjCmd;
        public CommandViewModel NewProjectCommand
        {
            get
            {
                // Built once and cached, so later casts of Command to DelegateCommand reach the
                // same instance the view bound to, and RaiseCanExecuteChanged takes effect there.
                if (newProjCmd == null)
                    newProjCmd = new CommandViewModel("New Project", new DelegateCommand(OnNewProject));
                return newProjCmd;
            }
        }

        CommandViewModel openProjCmd;
        public CommandViewModel OpenProjectCommand
        {
            get
            {
                if (openProjCmd == null)
                    openProjCmd = new CommandViewModel("Open Project", new DelegateCommand(OnOpenProject));
                return openProjCmd;
            }
        }

        CommandViewModel closeProjCmd;
        public CommandViewModel CloseProjectCommand
        {
            get
            {
                // Enabled only while OnCanCloseProject sees an open project.
                if (closeProjCmd == null)
                    closeProjCmd = new CommandViewModel("Close Project",
                        new DelegateCommand(OnCloseProject, OnCanCloseProject));
                return closeProjCmd;
            }
        }

        CommandViewModel saveAllCmd;
        public CommandViewModel SaveAllCommand
        {
            get
            {
                // Wraps the shared InfrastructureCommands.SaveAllCommand, which OnGenerate also
                // executes directly before generating.
                if (saveAllCmd == null)
                    saveAllCmd = new CommandViewModel("Save All", InfrastructureCommands.SaveAllCommand);
                return saveAllCmd;
            }
        }

        CommandViewModel saveCmd;
        public CommandViewModel SaveCommand
        {
            get
            {
                if (saveCmd == null)
                    saveCmd = new CommandViewModel("Save", InfrastructureCommands.SaveCommand);
                return saveCmd;
            }
        }

        CommandViewModel shutdownCommand;
        public CommandViewModel ShutdownCommand
        {
            get
            {
                if (shutdownCommand == null)
                    shutdownCommand = new CommandViewModel("Exit", new DelegateCommand(OnShutDown));
                return shutdownCommand;
            }
        }

        CommandViewModel genCmd;
        public CommandViewModel GenerateCommand
        {
            get
            {
                if (genCmd == null)
                {
                    // Guarded by OnCanGenerate, which is re-queried when this class calls
                    // RaiseCanExecuteChanged after a project is created, opened or closed.
                    genCmd = new CommandViewModel("Generate", new DelegateCommand(OnGenerate, OnCanGenerate));
                }
                return genCmd;
            }
        }

        private IInteractionService interactionService;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Services are resolved from the container on each use rather than injected, so they need
        /// only be registered by the time a command runs.
        /// </summary>
        private IUnityContainer container;

        public ShellViewModel(IInteractionService interactionService, IEventAggregator eventAggregator, IUnityContainer container)
        {
            this.interactionService = interactionService;
            this.eventAggregator = eventAggregator;
            this.container = container;
        }

        /// <summary>
        /// Any exception from resolving the explorer is swallowed and leaves pe null, so the
        /// command reports disabled instead of throwing.
        /// </summary>
        private bool OnCanGenerate()
        {
            IProjectExplorer pe = null;
            try
            {
                pe = container.Resolve<IProjectExplorer>();
            }
            catch { }

            return pe != null && pe.IsOpened();
        }

        void OnGenerate()
        {
            Generating = true;
            IProjectExplorer pe = container.Resolve<IProjectExplorer>();
            if (!pe.IsOpened())
                return;

            // Runs the shared Save All command before generation, so the generator is handed the
            // project only after a save pass.
            InfrastructureCommands.SaveAllCommand.Execute(null);

            string projectPath = pe.ProjectPath;
            // For example, a project path of D:\Work\MyApp gives the output directory
            // D:\Work\MyApp\Output.
            string outputDir = Path.Combine(projectPath, "Output");

            ICodeGenerationService codeGenerationService = container.Resolve<ICodeGenerationService>();
            // The completion callback does not set Generating itself; it routes the reset through
            // IDispatcherService, so the property change is raised wherever the dispatcher runs
            // the action.
            codeGenerationService.GenerateCode(projectPath, pe.ProjectName, outputDir, () =>
            {
                container.Resolve<IDispatcherService>().Dispatch(() =>
                {
                    this.Generating = false;
                });
            });
        }

        private void OnNewProject()
        {
            interactionService.ShowNewProjectView((vm) =>
            {
                // Result is a nullable bool, so only an explicit true proceeds; a null or false
                // result does nothing.
                if (vm.Result.HasValue && vm.Result.Value)
                {
                    // For example, ProjectName "MyApp.bbpx" under D:\Work with
                    // CreateProjectDirectory set gives projectPath D:\Work\MyApp and fileName
                    // D:\Work\MyApp\MyApp.bbpx.
                    string projectName = Path.GetFileNameWithoutExtension(vm.ProjectName);
                    string projectPath = vm.ProjectPath;
                    if (vm.CreateProjectDirectory)
                        projectPath = Path.Combine(projectPath, projectName);

                    string fileName = Path.Combine(projectPath, Path.ChangeExtension(projectName, ".bbpx"));
                    // An existing project file aborts creation after showing the error, before
                    // ProjectInfo or the explorer are touched.
                    if (File.Exists(fileName))
                    {
                        interactionService.ShowMessageBox("Error", "The file already exists.", (res) =>
                        {
                        });
                        return;
                    }

                    // Fills the object returned by ProjectInfo.GetInstance with the file path, the
                    // selected OS name and the selected device's font and screen size, then hands
                    // it to the explorer.
                    var projInfo = ProjectInfo.GetInstance();
                    projInfo.Path = fileName;
                    projInfo.OsVersion = vm.SelectedOs.Name;
                    projInfo.FontSize = vm.SelectedDevice.DefaultFontSize;
                    projInfo.ScreenSize = vm.SelectedDevice.ScreenSize;

                    var pe = container.Resolve<IProjectExplorer>();
                    // After creation, the Generate and Close Project commands are told to re-query
                    // CanExecute, since both depend on IsOpened.
                    pe.CreateNewProject(projInfo);
                    ((DelegateCommand)GenerateCommand.Command).RaiseCanExecuteChanged();
                    ((DelegateCommand)CloseProjectCommand.Command).RaiseCanExecuteChanged();
                }
            });
        }

        private void OnOpenProject()
        {
            var filePath = interactionService.OpenFile(true);
            // An empty or null path from OpenFile(true) means no file was picked, and nothing
            // happens.
            if (string.IsNullOrEmpty(filePath))
                return;

            var pe = container.Resolve<IProjectExplorer>();
            pe.OpenProject(filePath);

            // Subscribers learn the opened path only after the explorer has already opened the
            // project.
            OpenProjectEvent evt = eventAggregator.GetEvent<OpenProjectEvent>();
            evt.Publish(filePath);
            ((DelegateCommand)GenerateCommand.Command).RaiseCanExecuteChanged();
            ((DelegateCommand)CloseProjectCommand.Command).RaiseCanExecuteChanged();
        }

        //The project file that is closed.
        private void OnCloseProject()
        {
            var pe = container.Resolve<IProjectExplorer>();
            // The explorer module publishes CloseProjectEvent when the explorer closes the project.
            pe.CloseProject();
            // Clears the shared ProjectInfo after the explorer closes, so the next new project
            // starts from a cleared instance.
            ProjectInfo.Clear();

            ((DelegateCommand)GenerateCommand.Command).RaiseCanExecuteChanged();
            ((DelegateCommand)CloseProjectCommand.Command).RaiseCanExecuteChanged();
        }

        private bool OnCanCloseProject()
        {
            // Unlike OnCanGenerate, a failure to resolve the explorer is not caught here and
            // propagates to the caller.
            var pe = container.Resolve<IProjectExplorer>();
            return pe.IsOpened();
        }

        private void OnShutDown()
        {
            // With no subscribers, the Exit command does nothing.
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
        }
        
        public event EventHandler Shutdown;
    }
}
