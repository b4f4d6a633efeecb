/*
 * Fills the home page's license summary by copying the activation client's current values into a
 * new LicenseInfoViewModel. The copy is a one-time snapshot taken in this constructor, and nothing
 * in this trait refreshes it afterwards.
 */
using static Quasalia.Licensing.Core.Decoder;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Reactive.Traits;
using System;

namespace SciChart.LicensingWizard.Pages
{
    public class HomePageFetchLicenseDetailsBehaviour : ViewModelTrait<HomePageViewModel>
    { 
        public HomePageFetchLicenseDetailsBehaviour(HomePageViewModel target, IActivationClientService activationClient) : base(target)
        {
            // IsActivated is just the negation of IsTrial. TrialStatus joins a prefix chosen by
            // TrialLicenseType to the trial expiry, formatted as day, abbreviated month and
            // four-digit year: a Trial type gives "Active.  Expires on " plus the date, and any
            // other type gives "Expired on " plus the date.
            Target.LicenseInfo = new LicenseInfoViewModel
            {
                IsTrial = activationClient.IsTrial,
                IsActivated = !activationClient.IsTrial,
                IsLicenseValid = activationClient.IsLicenseValid,
                SupportExpires = activationClient.ExpiresOn,
                LicenseType = activationClient.Type,
                LicensedTo = activationClient.LicensedTo,
                ProductCode = activationClient.ProductCode,
                OrderId = activationClient.OrderId,
                Quantity = activationClient.Quantity,
                VersionInfo = activationClient.VersionInfo,
                SecondaryLicenseType = activationClient.TrialLicenseType,
                TrialStatus = (activationClient.TrialLicenseType == LicenseType.Trial ? "Active.  Expires on " : "Expired on ") + activationClient.TrialExpiresOn.ToString("dd MMM yyyy")
            };
        }
    }
}
