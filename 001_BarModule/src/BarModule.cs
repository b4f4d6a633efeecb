/*
 * Prism module that registers BarView with the region named BarRegion, using the region manager
 * passed to its constructor.
 */
using Prism.Modularity;
using Prism.Regions;
using TempBackEnd;

namespace BarModule
{
    public class BarModule : IModule
    {
        private readonly IRegionManager regionManager;

        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("BarRegion", typeof(Views.BarView));
        }

        public BarModule(IRegionManager regionManager)
        {

            this.regionManager = regionManager;
        }
    }
}
