/*
 * State for the network settings page, held as dynamic values on the base class: server address,
 * proxy and credential choices, ping status, and save and cancel commands. The constructor
 * attaches TestNetworkSettingsBehaviour, which fills these values from saved settings, assigns
 * both commands and pings the server whenever the proxy settings change.
 */
using SciChart.Charting.Common.Helpers;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Observability;

namespace SciChart.LicensingWizard.Pages
{
    public class ProxySettingsPageViewModel : ViewModelWithTraitsBase
    {
        private MainViewModel _parent;

        public ProxySettingsPageViewModel(MainViewModel parent)
        {
            _parent = parent;
            WithTrait<TestNetworkSettingsBehaviour>();
        }

        /// <summary>
        /// Internal; TestNetworkSettingsBehaviour uses it to navigate back to the home page.
        /// </summary>
        internal MainViewModel Parent
        {
            get { return _parent; }
        }

        public virtual string Title { get { return "Network Settings"; } }

        public string ServerUrl
        {
            get { return GetDynamicValue<string>("ServerUrl"); }
            set { SetDynamicValue("ServerUrl", value); }
        }

        public bool UseDefaultCredentials
        {
            get { return GetDynamicValue<bool>("UseDefaultCredentials"); }
            set { SetDynamicValue("UseDefaultCredentials", value); }
        }

        public bool UseDefaultProxy
        {
            get { return GetDynamicValue<bool>("UseDefaultProxy"); }
            set { SetDynamicValue("UseDefaultProxy", value); }
        }

        public string ProxyServer
        {
            get { return GetDynamicValue<string>("ProxyServer"); }
            set { SetDynamicValue("ProxyServer", value); }
        }

        public string Username
        {
            get { return GetDynamicValue<string>("Username"); }
            set { SetDynamicValue("Username", value); }
        }

        public string Password
        {
            get { return GetDynamicValue<string>("Password"); }
            set { SetDynamicValue("Password", value); }
        }

        /// <summary>
        /// Three states: null while a ping is pending or none has finished, true when the last ping
        /// got a response, and false otherwise.
        /// </summary>
        public bool? IsServerOnline
        {
            get { return GetDynamicValue<bool?>("IsServerOnline"); }
            set { SetDynamicValue("IsServerOnline", value); }
        }

        /// <summary>
        /// True from construction until the first ping result, and again during each later ping.
        /// </summary>
        public bool IsPingingServer
        {
            get { return GetDynamicValue<bool>("IsPingingServer"); }
            set { SetDynamicValue("IsPingingServer", value); }
        }

        public ActionCommand SaveCommand
        {
            get { return GetDynamicValue<ActionCommand>("SaveCommand"); }
            set { SetDynamicValue("SaveCommand", value); }
        }
        public ActionCommand CancelCommand
        {
            get { return GetDynamicValue<ActionCommand>("CancelCommand"); }
            set { SetDynamicValue("CancelCommand", value); }
        }
    }
}
