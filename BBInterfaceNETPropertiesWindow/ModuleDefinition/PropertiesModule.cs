/*
 * A Prism module whose Initialize registers PropertiesView with the region named
 * "PropertiesRegion". Prism then builds the view through its container, which supplies the view
 * model, when that region appears.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using BBInterfaceNET.PropertiesWindow.Views;
using Microsoft.Practices.Prism;

namespace BBInterfaceNET.PropertiesWindow.ModuleDefinition
{
    public class PropertiesModule : IModule
    {
        private readonly IRegionManager regionManager;

        public PropertiesModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("PropertiesRegion", typeof(PropertiesView));
        }
    }
}
