/*
 * Prism module whose Initialize registers ButtonsView with the region named ButtonsRegion, so
 * Prism places the view there once that region exists.
 */
using ButtonsModule.Views;
using Prism.Regions;
using Prism.Modularity;

namespace ButtonsModule
{
    public class ButtonsModule : IModule
    {
        private readonly IRegionManager regionManager;

        public ButtonsModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("ButtonsRegion", typeof(ButtonsView));
        }
    }
}
