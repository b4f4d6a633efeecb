using Prism.Modularity;
using Prism.Regions;
using TreeSettingsModule.Views;

namespace CTManagerModule
{
    /// <summary>
    /// Places the settings tree, which comes with no module of its own, into TreeSettingsRegion.
    /// </summary>
    public class TreeSettingsRegionModule : IModule
    {
        private readonly IRegionManager regionManager;

        public TreeSettingsRegionModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("TreeSettingsRegion", typeof(TreeSettingsView));
        }
    }
}
