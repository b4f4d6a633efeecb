using System.Windows;
using Microsoft.Practices.Unity;
using SciChart.Wpf.UI.Bootstrap;

namespace SciChart.LicensingWizard
{
    /// <summary>
    /// Interaction logic for App.xaml: bootstraps the container before the main window opens.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The application's container, which the windows resolve their view models from. Null at design time.
        /// </summary>
        public static IUnityContainer Container { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            Container = new UnityContainer();
            new Bootstrapper(Container, new AttributedTypeDiscoveryService(typeof(App).Assembly)).Initialize();
        }
    }
}
