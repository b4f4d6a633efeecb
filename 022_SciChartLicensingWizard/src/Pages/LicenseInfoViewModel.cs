using static Quasalia.Licensing.Core.Decoder;
using SciChart.Wpf.UI.Reactive.Observability;
using System;
namespace SciChart.LicensingWizard.Pages
{
    /// <summary>
    /// Represents the detected status of the SciChart license at application start-up
    /// </summary>
    public class LicenseInfoViewModel : ViewModelWithTraitsBase
    {
        /// <summary>
        /// Gets a value indicating whether this SciChart license is a trial, and NOT activated.
        /// 
        /// NOTE: If the user Activates the SciChart License, then IsTrial returns FALSE
        /// </summary>
        public bool IsTrial
        {
            // Values live in the base class's dynamic store, so the key string must match the
            // property name for change notifications to reach bindings.
            get { return GetDynamicValue<bool>("IsTrial"); }
            set { SetDynamicValue("IsTrial", value); }
        }

        /// <summary>
        /// Gets a value indicating whether this SciChart license has activated.
        /// </summary>
        public bool IsActivated
        {
            get { return GetDynamicValue<bool>("IsActivated"); }
            set { SetDynamicValue("IsActivated", value); }
        }

        /// <summary>
        /// Gets a value indicating whether this SciChart license is valid.
        /// </summary>
        public bool IsLicenseValid
        {
            get { return GetDynamicValue<bool>("IsLicenseValid"); }
            set { SetDynamicValue("IsLicenseValid", value); }
        }

        /// <summary>
        /// Gets the type of license
        /// </summary>
        public LicenseType LicenseType
        {
            get { return GetDynamicValue<LicenseType>("LicenseType"); }
            set { SetDynamicValue("LicenseType", value); }
        }

        /// <summary>
        /// Gets the date at which the license / support expires.
        /// </summary>
        public DateTime SupportExpires
        {
            get { return GetDynamicValue<DateTime>("SupportExpires"); }
            set { SetDynamicValue("SupportExpires", value); }
        }

        /// <summary>
        /// Gets the name of the licensee (full name)
        /// </summary>
        public string LicensedTo
        {
            get { return GetDynamicValue<string>("LicensedTo"); }
            set { SetDynamicValue("LicensedTo", value); }
        }

        /// <summary>
        /// Gets the product code encoded in the license
        /// </summary>
        public string ProductCode
        {
            get { return GetDynamicValue<string>("ProductCode"); }
            set { SetDynamicValue("ProductCode", value); }
        }

        /// <summary>
        /// Gets the order Id of the License
        /// </summary>
        public string OrderId
        {
            get { return GetDynamicValue<string>("OrderId"); }
            set { SetDynamicValue("OrderId", value); }
        }

        /// <summary>
        /// Number of seats on the license, copied from the activation client at start-up.
        /// </summary>
        public int Quantity
        {
            get { return GetDynamicValue<int>("Quantity"); }
            set { SetDynamicValue("Quantity", value); }
        }

        /// <summary>
        /// Version text copied from the activation client at start-up, for display only.
        /// </summary>
        public string VersionInfo
        {
            get { return GetDynamicValue<string>("VersionInfo"); }
            set { SetDynamicValue("VersionInfo", value); }
        }

        /// <summary>
        /// License type of the trial, kept apart from LicenseType so the trial status can be shown
        /// beside the main license.
        /// </summary>
        public LicenseType SecondaryLicenseType
        {
            get { return GetDynamicValue<LicenseType>("SecondaryLicenseType"); }
            set { SetDynamicValue("SecondaryLicenseType", value); }
        }

        /// <summary>
        /// Ready-made text such as "Active.  Expires on 05 Mar 2024" or "Expired on 05 Mar 2024",
        /// built once when the home page loads.
        /// </summary>
        public string TrialStatus
        {
            get { return GetDynamicValue<string>("TrialStatus"); }
            set { SetDynamicValue("TrialStatus", value); }
        }
    }
}
