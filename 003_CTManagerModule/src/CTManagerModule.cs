/*
 * Prism module that, on Initialize, registers CTManagerView with the region named CTManagerRegion,
 * so that Prism places the view there when that region is created.
 */
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;
using CTManagerModule.Views;

namespace CTManagerModule
{
    public class CTManagerModule : IModule
    {
        private readonly IRegionManager regionManager;


        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("CTManagerRegion", typeof(CTManagerView));
        }




        public CTManagerModule(IRegionManager regionManager, IUnityContainer container)
        {
            this.regionManager = regionManager;
        }

      
    }
}
