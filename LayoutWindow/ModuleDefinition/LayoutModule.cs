/*
 * A Prism module that, on initialization, builds one LayoutView, registers it in the Unity
 * container as the IView named "LayoutView", and places it in "LayoutRegion".
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using ExplorerInfrastructure;
using LayoutWindow.Views;

namespace LayoutWindow.ModuleDefinition
{
    public class LayoutModule : IModule
    {
        private readonly IUnityContainer container;
        //IUnityContainer方法使用，用于注册容器组件
        public LayoutModule(IUnityContainer container)
        {
            // Unity supplies the container when it constructs the module.
            this.container = container;
        }
        //用于方法指定初始化
        public void Initialize()
        {
            //初始化LayoutView实例
            LayoutView view = new LayoutView() { DataContext = null };

            //注册LayoutView对象
            //RegisterInstance注册容器组件
            this.container.RegisterInstance<IView>("LayoutView", view);
            //加载当前窗体区域
            IRegionManager regionManager = this.container.Resolve<IRegionManager>();
            //当前窗体区域注册视图（View）
            regionManager.RegisterViewWithRegion("LayoutRegion", () => view);
        }
    }
}
