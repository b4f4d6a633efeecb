/*
 * Loads saved network settings into the proxy settings page, pings the licensing server with them
 * and saves them back on request. The constructor takes the server address from the client
 * configuration and the proxy and credential values from application settings, decrypting the
 * stored password. Changes to the proxy fields are throttled and sent as a hello request through
 * the chosen proxy, and OnResult sets the online flag. SaveCommand writes the fields back with
 * SaveOptions before returning to the home page; CancelCommand returns without saving.
 */
using System;
using System.Reactive.Linq;
using log4net;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Common.Helpers;
using SciChart.LicensingWizard.Properties;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Extensions;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Traits;

namespace SciChart.LicensingWizard.Pages
{
    public class TestNetworkSettingsBehaviour : ViewModelTrait<ProxySettingsPageViewModel>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(TestNetworkSettingsBehaviour));
        private readonly IActivationClientService _activationClient;

        public TestNetworkSettingsBehaviour(ProxySettingsPageViewModel target, IActivationClientConfiguration clientConfig, ISchedulerContext scheduler, IActivationClientService activationClient)
            : base(target)
        {
            _activationClient = activationClient;

            Target.ServerUrl = clientConfig.Address;
            Target.UseDefaultCredentials = Settings.Default.UseDefaultCredentials;
            Target.UseDefaultProxy = Settings.Default.UseDefaultProxy;
            Target.ProxyServer = Settings.Default.ProxyAddress;
            Target.Username = Settings.Default.Username;
            try
            {
                Target.Password = PasswordHelper.Decrypt(Settings.Default.Password);
            }
            catch (Exception)
            {
                // it won't decrypt if it wasn't stored as encrypted, so just try to restore default settings
                Target.Password = null;
            }
            // If saving fails, the exception is shown on the page and navigation is skipped, so
            // the user stays on the page to correct the values.
            Target.SaveCommand = new ActionCommand(() =>
            {
                try
                {
                    SaveOptions();
                    target.Parent.CurrentPage = new HomePageViewModel(target.Parent);
                }
                catch (Exception exception)
                {
                    target.Exception = new ExceptionViewModel(exception);
                }
            });
            Target.CancelCommand = new ActionCommand(() => target.Parent.CurrentPage = new HomePageViewModel(target.Parent));

            // Shows the page as busy with unknown status until the first ping completes.
            Target.IsPingingServer = true;
            Target.IsServerOnline = null;

            // The five fields are combined, and after 1000 ms with no change the latest values are
            // sent. Typing a proxy address therefore sends one ping rather than one per keystroke.
            // Switch ignores replies from an earlier ping once a newer one starts.
            var combined = target
                .WhenPropertyChanged(x => x.ProxyServer)
                .CombineLatest(target.WhenPropertyChanged(x => x.Username), target.WhenPropertyChanged(x => x.Password),
                               target.WhenPropertyChanged(x => x.UseDefaultCredentials),
                               target.WhenPropertyChanged(x => x.UseDefaultProxy), (s, u, p, dc, dp) => new { ProxyServer = s, Username = u, Password = p, UseDefaultCredentials = dc, UseDefaultProxy = dp })
                .Throttle(TimeSpan.FromMilliseconds(1000), scheduler.Default)
                .Do(_ =>
                {
                    Log.Info("Pinging Licensing server on proxy test page");
                    Target.IsPingingServer = true;
                    Target.IsServerOnline = null;
                })
                .Select(args => _activationClient.HelloAsync(new CredentialledProxy(args.UseDefaultProxy, args.ProxyServer, args.UseDefaultCredentials, args.Username, args.Password)).ToObservableEx())
                .Switch()
                .Subscribe(OnResult).DisposeWith(this);
        }

        private void OnResult(ExceptionOrResult<Quasalia.Licensing.Core.HelloResponse> response)
        {
            try
            {
                // The server counts as online only when the call did not fault and returned a
                // response object; an exception while reading it counts as offline.
                Target.IsServerOnline = (!response.IsFaulted && response.Result != null);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to connect to licensing.vendor.example with the above settings", ex);
                Target.IsServerOnline = false;
            }
            finally
            {
                // Cleared on every outcome.
                Target.IsPingingServer = false;
            }
        }

        private void SaveOptions()
        {
            Settings.Default.UseDefaultCredentials = Target.UseDefaultCredentials;
            Settings.Default.UseDefaultProxy = Target.UseDefaultProxy;
            Settings.Default.ProxyAddress = Target.ProxyServer;
            Settings.Default.Username = Target.Username;
            // The password is stored encrypted, matching the Decrypt call in the constructor, and
            // Save persists all the settings.
            Settings.Default.Password = PasswordHelper.Encrypt(Target.Password);
            Settings.Default.Save();
        }
    }
}
