// Stand-in for Prism 8's PrismApplication (namespace Prism.Unity) over the served Unity container:
// at start it registers the event aggregator and region manager, lets the program register its
// types, wires view models to views, creates the shell, initializes it and shows it.
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Regions;
using Unity;

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        public IContainerProvider Container { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var container = new UnityContainerExtension(new UnityContainer());
            Container = container;
            container.Instance.RegisterInstance<IContainerExtension>(container);
            container.Instance.RegisterInstance<IContainerProvider>(container);
            container.RegisterSingleton<IEventAggregator, EventAggregator>();
            container.RegisterSingleton<IRegionManager, RegionManager>();
            RegisterTypes(container);
            ViewModelLocationProvider.SetDefaultViewModelFactory(type => container.Resolve(type));
            Region.ViewResolver = name => container.Resolve(typeof(object), name);
            var shell = CreateShell();
            if (shell != null)
            {
                InitializeShell(shell);
                MainWindow = shell;
                shell.Show();
            }
        }

        protected abstract Window CreateShell();

        protected virtual void InitializeShell(Window shell)
        {
            MainWindow = shell;
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);
    }
}
