/*
 * Contract for a licensing client that looks up users, activates and deactivates online, and
 * builds manual request strings. It also applies license strings and reports the current and trial
 * license details. ActivateAsync and DeactivateAsync take an optional TaskScheduler that defaults
 * to null, and HelloAsync takes an optional proxy that overrides the default one.
 */
using System;
using System.Threading.Tasks;

using Quasalia.Licensing.Core;

using RestSharp;

namespace SciChart.LicensingWizard.Services
{
    public interface IActivationClientService
    {
        Task<LookupUserResponse> LookupUser(string username, string password);
        Task<ActivationResponse> ActivateAsync(string serialKey, string username, string password, TaskScheduler scheduler = null);
        Task<ActivationResponse> DeactivateAsync(string username, string password, TaskScheduler scheduler = null);
        string GetRequestString(string serialKey, string username, string password);
        string DeactivateManually(string username, string password);
        ActivationResponse ApplyLicense(string licenceString);

        Task<HelloResponse> HelloAsync(System.Net.IWebProxy overrideProxy = null);

        bool IsLicenseValid { get; }
        DateTime ExpiresOn { get; }
        Quasalia.Licensing.Core.Decoder.LicenseType Type { get; }
        bool IsTrial { get; }
        int LicenseDaysRemaining { get; }
        string LicensedTo { get; }
        string ProductCode { get; }
        string OrderId { get; }
        string VersionInfo { get; }
        int Quantity { get; }

        /// <summary>
        /// Trial type and expiry are reported apart from Type and ExpiresOn.
        /// </summary>
        Quasalia.Licensing.Core.Decoder.LicenseType TrialLicenseType { get; }
        DateTime TrialExpiresOn { get; }
    }
}
