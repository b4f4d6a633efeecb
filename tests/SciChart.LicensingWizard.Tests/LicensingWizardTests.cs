using System;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Practices.Unity;
using SciChart.LicensingWizard.Properties;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Bootstrap;
using SciChart.Wpf.UI.Reactive.Async;
using Xunit;

namespace SciChart.LicensingWizard.Tests
{
    /// <summary>
    /// The wizard as App starts it (its Bootstrapper over a Unity container), talking HTTP to the
    /// licence server stand-in on a free loopback port. One class: the container the pages build
    /// their traits from, the saved settings and the server address are shared.
    /// </summary>
    public partial class LicensingWizardTests : IDisposable
    {
        private readonly LicenseServer.LicenseServer _server;
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly EventLoopScheduler _uiThread = new EventLoopScheduler();

        public LicensingWizardTests()
        {
            var port = FreePort();
            _server = new LicenseServer.LicenseServer(port);
            _server.Start();
            TestAppConfig.ServerAddress = "http://127.0.0.1:" + port + "/";

            // What the WPF start gives the bootstrapper: a synchronization context and a dispatcher.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            Assert.NotNull(Dispatcher.CurrentDispatcher);
            new Bootstrapper(_container, new AttributedTypeDiscoveryService(typeof(Bootstrapper).Assembly, typeof(TestAppConfig).Assembly)).Initialize();

            // WPF's dispatcher does not run here: one thread of its own stands in for the UI thread.
            _container.RegisterInstance<ISchedulerContext>(new SchedulerContext(new SharedScheduler(TaskScheduler.Default, _uiThread), new SharedScheduler(TaskScheduler.Default, Scheduler.Default)));
        }

        public void Dispose()
        {
            _server.Dispose();
            _uiThread.Dispose();
        }

        [Fact]
        public void StoredProxyPasswordDecryptsToWhatWasEncrypted()
        {
            var stored = PasswordHelper.Encrypt("proxy pass");

            Assert.NotEqual("proxy pass", stored);
            // A fresh IV each time.
            Assert.NotEqual(stored, PasswordHelper.Encrypt("proxy pass"));
            Assert.Equal("proxy pass", PasswordHelper.Decrypt(stored));
            Assert.Null(PasswordHelper.Encrypt(""));
            Assert.Null(PasswordHelper.Decrypt(null));
        }

        [Fact]
        public void ProxyOverridesWinOverTheSavedSettings()
        {
            Settings.Default.UseDefaultProxy = false;
            Settings.Default.ProxyAddress = "http://127.0.0.1:3128/";
            Settings.Default.UseDefaultCredentials = false;
            Settings.Default.Username = "saved user";
            Settings.Default.Password = PasswordHelper.Encrypt("saved pass");
            try
            {
                var proxy = new CredentialledProxy(null, null, null, null, "typed pass");

                Assert.Equal(new Uri("http://127.0.0.1:3128/"), proxy.GetProxy(new Uri("http://127.0.0.1:5080/api/activation/Hello")));
                Assert.False(proxy.IsBypassed(new Uri("http://127.0.0.1/")));
                var credentials = (NetworkCredential)proxy.Credentials;
                Assert.Equal("saved user", credentials.UserName);
                Assert.Equal("typed pass", credentials.Password);
                Assert.Equal("saved pass", ((NetworkCredential)new CredentialledProxy().Credentials).Password);
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.UtcNow.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < until, "Timed out waiting for the wizard");
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// The app config that points the wizard at the test's server: found after the wizard's own,
    /// so the bootstrapper registers it last.
    /// </summary>
    [ExportType(typeof(ILicensingWizardAppConfig), CreateAs.Singleton)]
    internal class TestAppConfig : ILicensingWizardAppConfig, IActivationClientConfiguration
    {
        public static string ServerAddress;

        public string Address { get { return ServerAddress; } }

        public IActivationClientConfiguration GetActivationClientConfiguration()
        {
            return this;
        }
    }
}
