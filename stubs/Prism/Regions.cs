// Stand-in for Prism's regions (namespace Prism.Regions): only the members the programs call.
// A region is the element that carries the RegionManager.RegionName attached property; each view
// registered for that name is created and placed in it (a ContentControl's Content, or added to
// an ItemsControl or a Panel), whichever comes first, the host or the registration.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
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

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!registeredViews.TryGetValue(regionName, out var viewTypes))
                registeredViews[regionName] = viewTypes = new List<Type>();
            viewTypes.Add(viewType);
            if (regionHosts.TryGetValue(regionName, out var host))
                AddToHost(host, Activator.CreateInstance(viewType));
            return this;
        }

        private static void AddToHost(DependencyObject host, object view)
        {
            if (host is ContentControl contentControl)
                contentControl.Content = view;
            else if (host is ItemsControl itemsControl)
                itemsControl.Items.Add(view);
            else if (host is Panel panel)
                panel.Children.Add((UIElement)view);
        }
    }
}
