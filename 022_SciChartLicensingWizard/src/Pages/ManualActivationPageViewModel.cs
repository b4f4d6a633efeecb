/*
 * View model for the manual license entry page. It holds the serial, credentials, license text and
 * commands as dynamic values on its base class. The constructor attaches ManualActivationBehaviour
 * as a trait and sets BackCommand, which replaces the parent's current page with a new home page.
 */
using SciChart.Charting.Common.Helpers;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Traits;

namespace SciChart.LicensingWizard.Pages
{
    public class ManualActivationPageViewModel: ViewModelWithTraitsBase
    {
        private readonly MainViewModel _parent;

        public string Title { get { return "Manual License Entry"; } }

        public ManualActivationPageViewModel(MainViewModel parent)
        {
            _parent = parent;

            WithTrait<ManualActivationBehaviour>();

            BackCommand = new ActionCommand(() => parent.CurrentPage = new HomePageViewModel(parent));
        }

        /// <summary>
        /// Each property reads and writes its dynamic value under a string key equal to its name,
        /// and the getter and setter must use the same key or they read and write different values.
        /// </summary>
        public ActionCommand BackCommand
        {
            get { return GetDynamicValue<ActionCommand>("BackCommand"); }
            set { SetDynamicValue("BackCommand", value); }
        }

        /// <summary>
        /// This class never assigns this command or the two request commands below; they hold
        /// whatever is set on them from outside.
        /// </summary>
        public ActionCommand ApplyLicenseCommand
        {
            get { return GetDynamicValue<ActionCommand>("ApplyLicenseCommand"); }
            set { SetDynamicValue("ApplyLicenseCommand", value); }
        }

        public string SerialKey
        {
            get { return GetDynamicValue<string>("SerialKey"); }
            set { SetDynamicValue("SerialKey", value); }
        }

        public string UserName
        {
            get { return GetDynamicValue<string>("UserName"); }
            set { SetDynamicValue("UserName", value); }
        }

        public string Password
        {
            get { return GetDynamicValue<string>("Password"); }
            set { SetDynamicValue("Password", value); }
        }

        public string LicenseText
        {
            get { return GetDynamicValue<string>("LicenseText"); }
            set { SetDynamicValue("LicenseText", value); }
        }

        public ActionCommand RequestActivateCodeCommand
        {
            get { return GetDynamicValue<ActionCommand>("RequestActivateCodeCommand"); }
            set { SetDynamicValue("RequestActivateCodeCommand", value); }
        }

        public ActionCommand RequestDeactivateCodeCommand
        {
            get { return GetDynamicValue<ActionCommand>("RequestDeactivateCodeCommand"); }
            set { SetDynamicValue("RequestDeactivateCodeCommand", value); }
        }

        public bool HasLicenseText
        {
            get { return GetDynamicValue<bool>("HasLicenseText"); }
            set { SetDynamicValue("HasLicenseText", value); }
        }

        /// <summary>
        /// Computed on each read rather than stored. It is true only when both UserName and
        /// SerialKey are non-null and non-empty; for example, UserName "x" with SerialKey "" gives
        /// false.
        /// </summary>
        public bool HasUsernameSerial
        {
            get
            {
                return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(SerialKey);
            }
        }

        /// <summary>
        /// The main view model passed at construction, used for page navigation.
        /// </summary>
        public MainViewModel Parent
        {
            get { return _parent; }
        }
    }
}
