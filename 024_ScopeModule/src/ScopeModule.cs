/*
 * Prism module for the scope: Prism constructs it with the region manager, and Initialize
 * registers ScopeView with the region named "ScopeRegion", so the view is placed there once that
 * region exists.
 */
using System.Windows.Controls;
using System.Collections.Concurrent;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using System.Windows;
using Prism.Modularity;
using Prism.Regions;
using Microsoft.Practices.Unity;
using ScopeModule.Views;
using TempBackEnd;

namespace ScopeModule
{
    public class ScopeModule : IModule
	{
		readonly IRegionManager regionManager;

		public void Initialize()
		{
			regionManager.RegisterViewWithRegion("ScopeRegion", typeof(ScopeView));
		}
		public ScopeModule(IRegionManager regionManager, IUnityContainer container)
		{
			this.regionManager = regionManager;
		}
	}
}
