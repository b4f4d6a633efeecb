// Stand-in for Prism 6's Unity bootstrapper (Prism.Unity.UnityBootstrapper) over the served Unity
// container: Run fills the module catalog, builds the container (with the catalog and one region
// manager), creates and shows the shell, then builds each module through the container and
// initializes it.
using System.Windows;
using Prism.Modularity;
using Prism.Regions;
using Unity;

namespace Prism.Unity
{
    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        protected ModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            ModuleCatalog = new ModuleCatalog();
            ConfigureModuleCatalog();
            Container = CreateContainer();
            ConfigureContainer();
            Shell = CreateShell();
            if (Shell != null)
                InitializeShell();
            InitializeModules();
        }

        protected virtual void ConfigureModuleCatalog() { }

        protected virtual IUnityContainer CreateContainer() => new UnityContainer();

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterSingleton<IRegionManager, RegionManager>();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell() { }

        protected virtual void InitializeModules()
        {
            foreach (var moduleType in ModuleCatalog.Modules)
                ((IModule)Container.Resolve(moduleType)).Initialize();
        }
    }
}
