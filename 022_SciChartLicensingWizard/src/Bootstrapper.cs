using System.ComponentModel;
using System.Net;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using Microsoft.Practices.Unity;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Bootstrap;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Utils;

namespace SciChart.LicensingWizard
{
    /// <summary>
    /// Binds static types to instances during the app bootstrap process
    /// </summary>
    public class Bootstrapper : QuasaliaBootstrapper
    {
        /// <summary>
        /// Constructs an instance of the <see cref="Bootstrapper" />
        /// </summary>
        /// <param name="container">The Dependency Injection container to (un)bind startup types to</param>
        /// <param name="attributedTypeDiscovery">Discovery service used to bind attributed startup types (see AttributedTypeDiscoveryService)</param>
        public Bootstrapper(IUnityContainer container, IAttributedTypeDiscoveryService attributedTypeDiscovery)
            : base(container, attributedTypeDiscovery)
        {
            // Set in the constructor so the support address is in place before Initialize runs and
            // before any exception view can be shown.
            ExceptionViewModel.DefaultSupportEmailUri = "mailto:support@vendor.example";
        }

        /// <summary>
        /// Bootstraps the <see cref="SharedScheduler"/> for Reactive programming and registers the activation client configuration
        /// </summary>
        public override void Initialize()
        {
            // Runs first because the resolves below depend on registrations made by the base
            // bootstrapper, including the attributed ILicensingWizardAppConfig.
            base.Initialize();

            // Bootstrap SharedScheduler for Reactive Programming
            // This code will enable <see cref="ObservableAsyncEx"/> based commands
            Container.RegisterInstance<ISchedulerContext>(new SchedulerContext(new SharedScheduler(TaskScheduler.FromCurrentSynchronizationContext(), DispatcherScheduler.Current), new SharedScheduler(TaskScheduler.Default, Scheduler.Default)));

            // Read once and registered as an instance, so every resolve of
            // IActivationClientConfiguration gets this object. A missing section gives null, and
            // ActivationClientService's NotNull check then throws.
            Container.RegisterInstance<IActivationClientConfiguration>(Container.Resolve<ILicensingWizardAppConfig>().GetActivationClientConfiguration());

            // The activation client sends through the default proxy: the saved proxy settings, read on each request.
            WebRequest.DefaultWebProxy = new CredentialledProxy();
        }
    }
}
