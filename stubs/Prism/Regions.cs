// Stand-in for Prism's regions (namespace Prism.Regions): only the members the programs call.
// A region is the element that carries the RegionManager.RegionName attached property; each view
// registered for that name is created and placed in it (a ContentControl's Content, or added to
// an ItemsControl or a Panel), whichever comes first, the host or the registration.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);

        IRegionCollection Regions { get; }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static string GetRegionName(DependencyObject regionTarget) => (string)regionTarget.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject regionTarget, string regionName) => regionTarget.SetValue(RegionNameProperty, regionName);

        // One program has one region manager, so hosts and registered views are kept per name for all.
        private static readonly Dictionary<string, DependencyObject> regionHosts = new Dictionary<string, DependencyObject>();
        private static readonly Dictionary<string, List<Type>> registeredViews = new Dictionary<string, List<Type>>();

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            var regionName = (string)e.NewValue;
            if (regionName == null)
                return;
            regionHosts[regionName] = host;
            if (registeredViews.TryGetValue(regionName, out var viewTypes))
                foreach (var viewType in viewTypes)
                    AddToHost(host, Activator.CreateInstance(viewType));
        }

        public IRegionCollection Regions { get; } = new RegionCollection();

        internal static DependencyObject GetRegionHost(string regionName) =>
            regionHosts.TryGetValue(regionName, out var host) ? host : throw new KeyNotFoundException(regionName);

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!registeredViews.TryGetValue(regionName, out var viewTypes))
                registeredViews[regionName] = viewTypes = new List<Type>();
            viewTypes.Add(viewType);
            // Views are built with Activator.CreateInstance, both here and when the host appears,
            // so each needs a parameterless constructor, while Prism resolves registered views
            // through the container.
            if (regionHosts.TryGetValue(regionName, out var host))
                AddToHost(host, Activator.CreateInstance(viewType));
            return this;
        }

        private static void AddToHost(DependencyObject host, object view)
        {
            // A later view replaces the content here, while Prism's content-control region keeps
            // showing the first view and only adds later ones to the region.
            if (host is ContentControl contentControl)
                contentControl.Content = view;
            else if (host is ItemsControl itemsControl)
                itemsControl.Items.Add(view);
            else if (host is Panel panel)
                panel.Children.Add((UIElement)view);
        }
    }

    // Region navigation (Prism 8): Regions[name].RequestNavigate shows a view registered for
    // navigation in the region's host, reusing one already there when its view model agrees, and
    // tells the view models through INavigationAware; Remove takes a view out of the host.
    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegion
    {
        void RequestNavigate(string target, NavigationParameters navigationParameters);

        void Remove(object view);
    }

    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationContext(string target, NavigationParameters parameters)
        {
            Target = target;
            Parameters = parameters ?? new NavigationParameters();
        }

        public string Target { get; }

        public NavigationParameters Parameters { get; }
    }

    public class NavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();

        public void Add(string key, object value) => entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => entries.Exists(t => t.Key == key);

        public T GetValue<T>(string key) => (T)entries.Find(t => t.Key == key).Value;

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => entries.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal class RegionCollection : IRegionCollection
    {
        public IRegion this[string regionName] => new Region(RegionManager.GetRegionHost(regionName));
    }

    public class Region : IRegion
    {
        /// <summary>Creates the view registered for navigation under a name; set by the application.</summary>
        public static Func<string, object> ViewResolver { get; set; }

        private readonly DependencyObject host;

        internal Region(DependencyObject host) => this.host = host;

        private IEnumerable<object> Views =>
            host is ItemsControl items ? items.Items.Cast<object>().ToList()
            : host is ContentControl content && content.Content != null ? new[] { content.Content } : new object[0];

        private object ActiveView =>
            host is Selector selector ? selector.SelectedItem : (host as ContentControl)?.Content;

        /// <summary>
        /// Navigation runs at once in this stub, with no IConfirmNavigationRequest check, no
        /// journal and no callback, unlike Prism's navigation service.
        /// </summary>
        public void RequestNavigate(string target, NavigationParameters navigationParameters)
        {
            var context = new NavigationContext(target, navigationParameters);
            var view = Views.FirstOrDefault(v => v.GetType().Name == target
                && (NavigationAware(v)?.IsNavigationTarget(context) ?? true));
            if (view == null)
            {
                view = ViewResolver(target);
                if (host is ItemsControl items)
                    items.Items.Add(view);
            }
            var active = ActiveView;
            if (active != null && active != view)
                NavigationAware(active)?.OnNavigatedFrom(context);
            if (host is Selector selector)
                selector.SelectedItem = view;
            else if (host is ContentControl content)
                content.Content = view;
            NavigationAware(view)?.OnNavigatedTo(context);
        }

        /// <summary>
        /// A view that is not in the host is ignored here, while Prism throws ArgumentException for
        /// it.
        /// </summary>
        public void Remove(object view)
        {
            if (host is ItemsControl items)
                items.Items.Remove(view);
            else if (host is ContentControl content && content.Content == view)
                content.Content = null;
        }

        /// <summary>
        /// Only one is asked or told here: the view model if it implements INavigationAware,
        /// otherwise the view. Prism calls both the view and its DataContext.
        /// </summary>
        private static INavigationAware NavigationAware(object view) =>
            (view as FrameworkElement)?.DataContext as INavigationAware ?? view as INavigationAware;
    }
}
