/*
 * Registers EventsView into the region named EventsRegion when Prism initializes the module, using
 * the region manager injected through the constructor.
 */
using Prism.Modularity;
using Prism.Regions;
using EventsModule.Views;

namespace EventsModule
{
    public class EventsModule : IModule
    {
        private readonly IRegionManager regionManager;
        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("EventsRegion", typeof(EventsView));
        }
        public EventsModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }
        /// <summary>
        /// Static, so every EventsView shares this one view model instance.
        /// </summary>
        public static EventsViewModel eventsViewModel = new EventsViewModel();
    }
}
