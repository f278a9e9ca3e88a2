/*
 * Plugs the project explorer into a Prism application. Initialize registers one ExplorerViewModel
 * as the container's IProjectExplorer and attaches ExplorerView to the region named
 * ExplorerRegion. It then relays the view model's file events to the shared event aggregator so
 * other modules can react. The view and the event wiring both resolve that same registered
 * instance.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using BBInterfaceNET.ProjectExplorer.Views;
using Microsoft.Practices.Prism.Regions;
using BBInterfaceNET.ProjectExplorer.ViewModels;
using ExplorerInfrastructure;
using Microsoft.Practices.Prism.Events;
using BBInterfaceNET.Events;
using ExplorerInfrastructure.Events;

namespace BBInterfaceNET.ProjectExplorer.ModuleDefinition
{
    /// <summary>
    ///     Module containing the project explorer
    /// </summary>
    public class ProjectExplorerModule: IModule
    {
        #region Fields

        private IUnityContainer container;
        private IEventAggregator eventAggregator;

        #endregion

        #region Constructors
        public ProjectExplorerModule(IUnityContainer container, IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.container = container;
        }
        #endregion

        #region Methods
        public void Initialize()
        {
            IEventAggregator eventAggregator = container.Resolve<IEventAggregator>();
            // This registration must come before the view registration and
            // SubscribeToExplorerEvents, since ExplorerView's constructor and the subscription
            // both resolve IProjectExplorer from the container.
            container.RegisterInstance<IProjectExplorer>(new ExplorerViewModel(eventAggregator));
            
            IRegionManager manager = container.Resolve<IRegionManager>();
            manager.RegisterViewWithRegion("ExplorerRegion", typeof(ExplorerView));


            SubscribeToExplorerEvents();
        }
        private void SubscribeToExplorerEvents()
        {
            IProjectExplorer viewModel = container.Resolve<IProjectExplorer>();
            // Added items publish nothing; only creation, deletion, opening, renaming and project
            // closing reach the aggregator.
            viewModel.ItemAdded += (s, args) =>
            {
                //nothing
            };

            viewModel.ItemCreated += (s, args) =>
            {
                eventAggregator.GetEvent<FileCreatedEvent>().Publish(args.FilePath);
            };

            viewModel.ItemDeleted += (s, args) =>
            {
                eventAggregator.GetEvent<FileDeletedEvent>().Publish(args.FilePath);
            };

            viewModel.ItemOpened += (s, args) =>
            {
                eventAggregator.GetEvent<FileOpenedEvent>().Publish(args.FilePath);
            };

            viewModel.ItemRenamed += (s, args) =>
            {
                // A rename carries two paths, so they are packed into one FileDataInfo payload
                // instead of a single path string.
                eventAggregator.GetEvent<FileRenamedEvent>().Publish(new FileDataInfo { OldPath = args.OldPath, NewPath = args.NewPath });
            };

            // Raised whenever the open project is closed, also by New or Open, so the designer
            // closes that project's documents.
            viewModel.ProjectClosed += (s, args) =>
            {
                eventAggregator.GetEvent<CloseProjectEvent>().Publish(args.FilePath);
            };
        }
        #endregion
    }
}
