/*
 * Drives the licensing wizard's view models against the local LicenseServer that the class starts.
 * A page opens after a home-page option is chosen and NextCommand runs, and it then appears as
 * MainViewModel.CurrentPage. Server calls finish on other threads, so checks poll with WaitFor
 * before asserting. A failed job shows up as main.Exception, with the page's title in Message and
 * the cause in its inner Exception. Proxy settings are written to Settings.Default, which is
 * shared, so that test resets them in a finally block.
 */
using System;
using Microsoft.Practices.Unity;
using Newtonsoft.Json.Linq;
using Quasalia.Licensing.Core;
using SciChart.LicensingWizard.Pages;
using SciChart.LicensingWizard.Properties;
using SciChart.LicensingWizard.Services;
using Xunit;

namespace SciChart.LicensingWizard.Tests
{
    /// <summary>
    /// The jobs through the wizard's pages and its activation client (these use 012's ActionCommand
    /// and SciChartSurface).
    /// </summary>
    public partial class LicensingWizardTests
    {
        [Fact]
        public void HomePageSaysNoLicenceIsInstalledAndTheServerIsOnline()
        {
            // Resolving MainViewModel opens the home page as CurrentPage, which the cast relies
            // on.
            var main = _container.Resolve<MainViewModel>();
            var home = (HomePageViewModel)main.CurrentPage;

            Assert.False(home.LicenseInfo.IsLicenseValid);
            Assert.False(home.LicenseInfo.IsActivated);
            // With no licence installed, the type reads TrialExpired and LicensedTo stays null.
            Assert.Equal(Decoder.LicenseType.TrialExpired, home.LicenseInfo.LicenseType);
            Assert.Null(home.LicenseInfo.LicensedTo);
            Assert.Equal(TestAppConfig.ServerAddress, home.ServerUrl);

            // The ping runs in the background; the wait ends only once it has answered online and
            // the pinging flag has cleared.
            WaitFor(() => home.IsServerOnline == true && !home.IsPingingServer);
            // Nothing is activated, so there is nothing to deactivate even with the server online.
            Assert.False(home.IsDeactivateEnabled);
        }

        [Fact]
        public void OnlineActivationShowsTheServersRefusal()
        {
            var main = _container.Resolve<MainViewModel>();
            // LookUpUserOnPage chooses activation on the home page, moves to the next page and
            // waits until the lookup for bob has ended without a valid user.
            var page = LookUpUserOnPage<ActivationPageViewModel>(main, home => home.OptionActivate = true);
            // The server finds no such account, so the page does not offer to activate.
            Assert.False(page.ActivateCommand.CanExecute(null));

            // Past the lookup, as if the account were found, the server refuses the activation itself.
            page.IsValidUser = true;
            // A fresh GUID serves as a serial key. The command is polled rather than asserted at
            // once, because it becomes executable only after the page takes in the new state.
            page.SerialKey = Guid.NewGuid().ToString();
            WaitFor(() => page.ActivateCommand.CanExecute(null));
            page.ActivateCommand.Execute(null);
            // Waiting for MainBusyMessage to clear too makes sure the request has fully ended
            // before the messages are read.
            WaitFor(() => main.Exception != null && main.MainBusyMessage == null);
            Assert.Equal("Activation failed", main.Exception.Message);
            // The outer message is the page's title, and the inner one names the user that was
            // sent.
            Assert.Equal("The licence server refuses to activate the licence for user 'bob'.", main.Exception.Exception.Message);
        }

        [Fact]
        public void OnlineDeactivationIsRefused()
        {
            var main = _container.Resolve<MainViewModel>();
            var page = LookUpUserOnPage<DeactivationPageViewModel>(main, home => home.OptionDeactivate = true);
            Assert.False(page.DeactivateCommand.CanExecute(null));

            page.IsValidUser = true;
            // Deactivation needs only a valid user to be enabled; the refusal then cites the
            // installed licence's missing serial key.
            Assert.True(page.DeactivateCommand.CanExecute(null));
            page.DeactivateCommand.Execute(null);
            WaitFor(() => main.Exception != null);
            Assert.Equal("Deactivation failed", main.Exception.Message);
            Assert.Equal("Your current license has no serial key so cannot be deactivated", main.Exception.Exception.Message);
        }

        [Fact]
        public void ManualActivationBuildsTheRequestAndRefusesAnInvalidLicence()
        {
            var client = _container.Resolve<IActivationClientService>();
            var serialKey = Guid.NewGuid().ToString();
            // The request is JSON carrying the key, user, this machine's id and Activate true; the
            // password goes in but is not among the fields checked.
            var request = JObject.Parse(client.GetRequestString(serialKey, "bob", "secret"));
            Assert.Equal(serialKey, (string)request["SerialKey"]);
            Assert.Equal("bob", (string)request["Username"]);
            Assert.Equal(new Decoder().LocalMachineId, (string)request["MachineId"]);
            Assert.True((bool)request["Activate"]);

            var main = _container.Resolve<MainViewModel>();
            var home = (HomePageViewModel)main.CurrentPage;
            // Manual wins when more than one option is chosen.
            home.OptionActivate = true;
            home.OptionManual = true;
            home.NextCommand.Execute(null);
            var page = Assert.IsType<ManualActivationPageViewModel>(main.CurrentPage);

            // A well-formed contract holding only a customer is not a valid licence, and the
            // assertions right after Execute rely on main.Exception being set before Execute
            // returns.
            page.LicenseText = "<LicenseContract><Customer>bob</Customer></LicenseContract>";
            WaitFor(() => page.ApplyLicenseCommand.CanExecute(null));
            page.ApplyLicenseCommand.Execute(null);
            Assert.Equal("Activation failed", main.Exception.Message);
            Assert.Equal("The license key provided is invalid. Please contact support with the key you are trying to use.", main.Exception.Exception.Message);
            Assert.False(client.IsLicenseValid);

            // A text that is not a whole licence gets told to paste all of it.
            Assert.StartsWith("The license key provided is invalid.  Please copy and paste in the entire key", client.ApplyLicense("<LicenseContract>").ActivationErrorMessage);
        }

        [Fact]
        public void ProxySettingsAreTestedAgainstTheServerAndSaved()
        {
            var main = _container.Resolve<MainViewModel>();
            ((HomePageViewModel)main.CurrentPage).ProxyCommand.Execute(null);
            // ProxyCommand replaces the home page with the proxy settings page.
            var page = Assert.IsType<ProxySettingsPageViewModel>(main.CurrentPage);
            try
            {
                // The saved settings (the system's proxy, none here) reach the server's Hello.
                WaitFor(() => page.IsServerOnline == true);

                // FreePort gives a loopback port it has just closed, so nothing answers there.
                var proxyAddress = "http://127.0.0.1:" + FreePort() + "/";
                page.UseDefaultProxy = false;
                page.ProxyServer = proxyAddress;
                page.UseDefaultCredentials = false;
                page.Username = "proxy user";
                page.Password = "proxy pass";
                // Nothing listens at that proxy.
                WaitFor(() => page.IsServerOnline == false && !page.IsPingingServer);

                // SaveCommand stores the settings and returns to the home page, whose next ping
                // goes through the closed proxy port.
                page.SaveCommand.Execute(null);
                // The wizard's own requests now go through the saved proxy, where nothing listens.
                var home = Assert.IsType<HomePageViewModel>(main.CurrentPage);
                WaitFor(() => home.IsServerOnline == false);
                Assert.False(Settings.Default.UseDefaultProxy);
                Assert.Equal(proxyAddress, Settings.Default.ProxyAddress);
                Assert.Equal("proxy user", Settings.Default.Username);
                // The password is saved in encrypted form, and a CredentialledProxy built with no
                // arguments reads it back as plain text.
                Assert.NotEqual("proxy pass", Settings.Default.Password);
                Assert.Equal("proxy pass", new CredentialledProxy().Password);
            }
            finally
            {
                // Reset puts Settings.Default back to its defaults, so the saved proxy cannot
                // affect other tests that read it.
                Settings.Default.Reset();
            }
        }

        [Fact]
        public void AnUnreachableServerFailsTheRequestWithItsMessage()
        {
            // Changing the static address before constructing the client points it at a closed
            // port, while the class's own server keeps running.
            TestAppConfig.ServerAddress = "http://127.0.0.1:" + FreePort() + "/";
            var client = new ActivationClientService(new TestAppConfig());

            // Wait wraps the failure of HelloAsync in an AggregateException; its inner message is
            // the text meant for the user.
            var error = Assert.Throws<AggregateException>(() => client.HelloAsync().Wait());
            Assert.Equal("We were unable to reach the Activation Server at vendor.example. Please try again later", error.InnerException.Message);
        }

        /// <summary>
        /// Chooses the option on the home page, opens the next page and waits for the server's
        /// answer to the user lookup there.
        /// </summary>
        private static TPage LookUpUserOnPage<TPage>(MainViewModel main, Action<HomePageViewModel> chooseOption) where TPage : ActivationPageViewModel
        {
            var home = (HomePageViewModel)main.CurrentPage;
            chooseOption(home);
            home.NextCommand.Execute(null);
            var page = Assert.IsType<TPage>(main.CurrentPage);

            // Setting both credentials starts a lookup, and the wait ends once it has finished
            // with the user not found and no progress message.
            page.UserName = "bob";
            page.Password = "secret";
            WaitFor(() => page.IsValidUser == false && page.UserLookupInProgressMessage == null);
            return page;
        }
    }
}
