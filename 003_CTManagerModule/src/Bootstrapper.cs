using System.Windows;
using Prism.Unity;
using Unity;

namespace CTManagerModule
{
    /// <summary>
    /// Builds the container (under the Microsoft.Practices.Unity names the modules ask for), shows
    /// the shell and loads the modules, each of which places its view in its region of the shell.
    /// </summary>
    class Bootstrapper : UnityBootstrapper
    {
        protected override IUnityContainer CreateContainer()
        {
            return new Microsoft.Practices.Unity.UnityContainer();
        }

        protected override DependencyObject CreateShell()
        {
            return Container.Resolve<Shell>();
        }

        protected override void InitializeShell()
        {
            Application.Current.MainWindow = (Window)Shell;
            Application.Current.MainWindow.Show();
        }

        protected override void ConfigureModuleCatalog()
        {
            ModuleCatalog.AddModule(typeof(CTManagerModule))
                .AddModule(typeof(BarModule.BarModule))
                .AddModule(typeof(ButtonsModule.ButtonsModule))
                .AddModule(typeof(EventsModule.EventsModule))
                .AddModule(typeof(XYModule.XYModule))
                .AddModule(typeof(ScopeModule.ScopeModule))
                .AddModule(typeof(GUIOptionsMenu.GUIOptionsMenuModule))
                .AddModule(typeof(TreeSettingsRegionModule));
        }
    }
}
