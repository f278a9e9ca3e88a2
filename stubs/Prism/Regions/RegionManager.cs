// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RegisterViewWithRegion(string regionName, Type viewType);
        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }

    /// <summary>
    /// Shows each registered view in the ContentControl whose RegionName matches, whether the view
    /// or the host comes first.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private static readonly Dictionary<string, ContentControl> hosts = new Dictionary<string, ContentControl>();
        private static readonly Dictionary<string, Func<object>> waitingViews = new Dictionary<string, Func<object>>();

        private readonly Func<Type, object> createView;

        /// <summary>
        /// Views registered by type are built by createView, so their constructor arguments can
        /// come from a container.
        /// </summary>
        public RegionManager(Func<Type, object> createView)
        {
            this.createView = createView;
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            RegisterViewWithRegion(regionName, () => createView(viewType));
        }

        public void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            ContentControl host;
            if (hosts.TryGetValue(regionName, out host))
                host.Content = getContentDelegate();
            else
                waitingViews[regionName] = getContentDelegate;
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ContentControl host = d as ContentControl;
            string regionName = e.NewValue as string;
            if (host == null || regionName == null)
                return;

            hosts[regionName] = host;
            Func<object> getContent;
            if (waitingViews.TryGetValue(regionName, out getContent))
            {
                waitingViews.Remove(regionName);
                host.Content = getContent();
            }
        }
    }
}
