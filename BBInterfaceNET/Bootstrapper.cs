using System;
using BaseTypesLib.ModuleDefinition;
using BBInterfaceNET.CommonServices;
using BBInterfaceNET.Designer.ModuleDefinition;
using BBInterfaceNET.ProjectExplorer.ModuleDefinition;
using BBInterfaceNET.PropertiesWindow.ModuleDefinition;
using BBInterfaceNET.Services;
using BBInterfaceNET.Toolbox.ModuleDefinition;
using BBInterfaceNET.Views;
using ExplorerInfrastructure;
using LayoutWindow.ModuleDefinition;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace BBInterfaceNET
{
    /// <summary>
    /// Builds the container with the shared services, shows the main window and initializes the
    /// modules.
    /// </summary>
    public class Bootstrapper
    {
        /// <summary>
        /// BaseTypesLib's module comes first: it merges the field templates and registers the field
        /// types that the toolbox lists.
        /// </summary>
        private static readonly Type[] moduleTypes =
        {
            typeof(Module),
            typeof(DesignerModule),
            typeof(ProjectExplorerModule),
            typeof(ToolboxModule),
            typeof(PropertiesModule),
            typeof(LayoutModule)
        };

        public void Run()
        {
            IUnityContainer container = new UnityContainer();

            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IRegionManager>(new RegionManager(type => container.Resolve(type)));
            container.RegisterInstance<IDesignerPersistenceService>(new FileDesignerPersistenceService());
            // One service answers both the shell's questions and the designer's confirmations.
            InteractionService interactionService = new InteractionService();
            container.RegisterInstance<IInteractionService>(interactionService);
            container.RegisterInstance<IConfirmationService>(interactionService);
            container.RegisterInstance<IDispatcherService>(new DispatcherService());
            container.RegisterInstance<ICodeGenerationService>(new CodeGenerationService());
            container.RegisterInstance<IDictionaryMergingService>(new DictionaryMergingService());

            ShellView shell = new ShellView(container.Resolve<ShellViewModel>());
            shell.Show();

            foreach (Type moduleType in moduleTypes)
            {
                IModule module = (IModule)container.Resolve(moduleType);
                module.Initialize();
            }
        }
    }
}
