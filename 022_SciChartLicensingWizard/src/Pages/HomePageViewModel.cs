/*
 * Holds the home page's bindable state as dynamic properties and attaches three traits that supply
 * all of its behaviour. One trait builds commands and pings the server, one snapshots the license
 * details, and one derives whether deactivation is allowed. The traits write into these properties
 * and the view binds to them. Apart from exposing the parent for navigation, the view model holds
 * no logic of its own.
 */
using SciChart.Charting.Common.Helpers;
using SciChart.Wpf.UI.Reactive.Observability;

namespace SciChart.LicensingWizard.Pages
{
    public class HomePageViewModel : ViewModelWithTraitsBase
    {
        private readonly MainViewModel _parent;

        public HomePageViewModel(MainViewModel parent)
        {
            _parent = parent;

            // The deactivate-enabled trait reads LicenseInfo when it is constructed, and the
            // license-details trait is the one that assigns it. That is why the license-details
            // trait is listed before it.
            WithTrait<HomePageOptionBehaviour>();
            WithTrait<HomePageFetchLicenseDetailsBehaviour>();
            WithTrait<HomePageDeactivateEnabledBehaviour>();
        }

        /// <summary>
        /// Traits navigate through Parent by assigning its CurrentPage.
        /// </summary>
        public MainViewModel Parent { get { return _parent; } }

        public string Title { get { return "Welcome to SciChart!"; } }

        public LicenseInfoViewModel LicenseInfo
        {
            get { return GetDynamicValue<LicenseInfoViewModel>("LicenseInfo"); }
            set { SetDynamicValue("LicenseInfo", value); }
        }

        /// <summary>
        /// Written by HomePageDeactivateEnabledBehaviour: true when the license is activated and
        /// the server answered the ping.
        /// </summary>
        public bool IsDeactivateEnabled
        {
            get { return GetDynamicValue<bool>("IsDeactivateEnabled"); }
            set { SetDynamicValue("IsDeactivateEnabled", value); }
        }

        public bool OptionActivate
        {
            get { return GetDynamicValue<bool>("OptionActivate"); }
            set { SetDynamicValue("OptionActivate", value); }
        }

        public bool OptionManual
        {
            get { return GetDynamicValue<bool>("OptionManual"); }
            set { SetDynamicValue("OptionManual", value); }
        }

        public bool OptionDeactivate
        {
            get { return GetDynamicValue<bool>("OptionDeactivate"); }
            set { SetDynamicValue("OptionDeactivate", value); }
        }

        public ActionCommand NextCommand
        {
            get { return GetDynamicValue<ActionCommand>("NextCommand"); }
            set { SetDynamicValue("NextCommand", value); }
        }

        public ActionCommand ProxyCommand
        {
            get { return GetDynamicValue<ActionCommand>("ProxyCommand"); }
            set { SetDynamicValue("ProxyCommand", value); }
        }

        /// <summary>
        /// Null until the ping completes, then true or false; readers treat null as offline.
        /// </summary>
        public bool? IsServerOnline
        {
            get { return GetDynamicValue<bool?>("IsServerOnline"); }
            set { SetDynamicValue("IsServerOnline", value); }
        }

        public bool IsPingingServer
        {
            get { return GetDynamicValue<bool>("IsPingingServer"); }
            set { SetDynamicValue("IsPingingServer", value); }
        }

        /// <summary>
        /// Copied from the activation client configuration's Address when the option trait is
        /// built.
        /// </summary>
        public string ServerUrl
        {
            get { return GetDynamicValue<string>("ServerUrl"); }
            set { SetDynamicValue("ServerUrl", value); }
        }
    }
}
