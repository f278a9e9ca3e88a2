/*
 * Prism module whose initialization registers one shared add-field dialog service in the Unity
 * container and attaches the designer view to the region named "DesignerRegion", so the region
 * manager creates that view for the region.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Microsoft.Practices.Prism.Events;
using BBInterfaceNET.CommonServices;
using BaseTypesLib.Model;
using BBInterfaceNET.Events;
using Microsoft.Practices.Prism.Regions;
using BBInterfaceNET.Designer.Views;
using BBInterfaceNET.Designer.Services;
using BBInterfaceNET.Designer.Properties;
using BBInterfaceNET.Designer.ViewModels;

namespace BBInterfaceNET.Designer.ModuleDefinition
{
	public class DesignerModule : IModule
	{
		#region Variables
		private IUnityContainer container;
		#endregion
		public DesignerModule(IUnityContainer container)
		{
			this.container = container;
		}

		public void Initialize()
		{
			// Registered as an instance, so every resolution of IAddFieldService returns this same
			// object.
			container.RegisterInstance<IAddFieldService>(new AddFieldService());

			// register views with region
            IRegionManager regionManager = container.Resolve<IRegionManager>();
            regionManager.RegisterViewWithRegion("DesignerRegion", typeof( DesignerView));
        }
	}
}
