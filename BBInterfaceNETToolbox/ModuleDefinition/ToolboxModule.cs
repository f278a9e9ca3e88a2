/*
 * Prism module that registers one shared toolbox service in the Unity container and attaches the
 * toolbox view to the "ToolboxRegion" region.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using BBInterfaceNET.CommonServices;
using BBInterfaceNET.Toolbox.Services;
using BBInterfaceNET.Toolbox.Views;
using BBInterfaceNET.Toolbox.ViewModels;

namespace BBInterfaceNET.Toolbox.ModuleDefinition
{
    public class ToolboxModule : IModule
    {
        private IUnityContainer container;

        public ToolboxModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            // Registering the service before the view lets the view model resolve the service when
            // the region creates the view.
            container.RegisterInstance<IToolboxService>(new ToolboxService(container));
            
            IRegionManager regionManager = container.Resolve<IRegionManager>();
            regionManager.RegisterViewWithRegion("ToolboxRegion", typeof(ToolboxView));
        }
    }
}
