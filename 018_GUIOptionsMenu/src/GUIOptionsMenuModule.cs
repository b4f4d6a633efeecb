/*
 * Prism module whose initialization attaches the options menu view to the region named
 * OptionsMenuRegion.
 */
using Prism.Modularity;
using Prism.Regions;
using GUIOptionsMenu.Views;

namespace GUIOptionsMenu
{
	public class GUIOptionsMenuModule : IModule
	{
		private readonly IRegionManager regionManager;

		public GUIOptionsMenuModule(IRegionManager regionManager)
		{
			this.regionManager = regionManager;
		}

		public void Initialize()
		{
			// Registration by type lets Prism create the view itself when that region is shown.
			regionManager.RegisterViewWithRegion("OptionsMenuRegion", typeof(GUIOptionsMenuView));
		}
	}
}
