/*
 * Prism module whose Initialize registers XYView for the region named "XYRegion", using the region
 * manager passed to its constructor.
 */
using Prism.Modularity;
using Prism.Regions;

namespace XYModule
{
    public class XYModule : IModule
    {
        readonly IRegionManager regionManager;
        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("XYRegion", typeof(Views.XYView));
        }

        public XYModule(IRegionManager regionManager)
          {
            this.regionManager = regionManager;
        }



        
    }
}
