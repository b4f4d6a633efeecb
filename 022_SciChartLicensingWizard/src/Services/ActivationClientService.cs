using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Quasalia.Licensing.Core;
using log4net;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using RestSharp;
using SciChart.Charting.Visuals;
using SciChart.Wpf.UI.Bootstrap;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Utils;

namespace SciChart.LicensingWizard.Services
{
    /// <summary>
    /// A class to help with activation operations.
    /// </summary>
    [ExportType(typeof(IActivationClientService), CreateAs.Singleton)]
    public class ActivationClientService : IActivationClientService
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (ActivationClientService));
        private readonly string _machineId;
        private readonly ILicenceFactory _licenseFactory;
        /// <summary>
        /// This is replaced by a fresh Decoder after each successful apply or removal rather than
        /// updated in place. The properties below always read the current instance.
        /// </summary>
        private Decoder _license;
        private readonly IActivationClientConfiguration _config;

        /// <summary>
        /// Gets a value indicating whether this instance is license valid.
        /// </summary>
        /// <value><c>true</c> if this instance is license valid; otherwise, <c>false</c>.</value>
        public bool IsLicenseValid { get { return _license.IsLicenseValid; } }

        /// <summary>
        /// Gets the license expiry date.
        /// </summary>
        /// <value>The license expiry date.</value>
        public DateTime ExpiresOn { get { return _license.ExpiresOn; } }
        
        /// <summary>
        /// Gets the license type.
        /// </summary>
        /// <value>The license type.</value>
        public Decoder.LicenseType Type { get { return _license.Type; } }

        /// <summary>
        /// Gets a value indicating whether this instance is trial.
        /// </summary>
        /// <value><c>true</c> if this instance is trial; otherwise, <c>false</c>.</value>
        public bool IsTrial { get { return _license.IsTrial; } }

        /// <summary>
        /// Gets the License Days Remaining on this license.
        /// </summary>
        public int LicenseDaysRemaining { get { return _license.LicenseDaysRemaining; } }

        /// <summary>
        /// Gets who the license is licensed to.
        /// </summary>
        /// <value>Who the license is licensed to.</value>
        public string LicensedTo { get { return _license.GetLicensedTo(); } }

        /// <summary>
        /// Gets the product code associated with this license.
        /// </summary>
        public string ProductCode { get { return _license.GetProductCode(); } }
        
        /// <summary>
        /// Gets the quantity of licensed users.
        /// </summary>
        public int Quantity { get { return _license.GetLicensedDevelopers(); } }
        
        /// <summary>
        /// Gets the order Id, which is sent with support requests, to look up purchase information.
        /// </summary>
        public string OrderId { get { return _license.GetOrderId(); } }

        /// <summary>
        /// Gets the trial expiressOn.
        /// </summary>
        public DateTime TrialExpiresOn { get { return _license.SecondaryContract.ExpiresOn; } }

        /// <summary>
        /// Gets the type of the trial license.
        /// </summary>
        public Decoder.LicenseType TrialLicenseType { get { return _license.SecondaryType; } }

        /// <summary>
        /// Gets the version info.
        /// </summary>
        /// <value>The version info.</value>
        public string VersionInfo
        {
            get
            {
                // This reports the version of the assembly containing SciChartSurface, not of this
                // wizard. ActionCommand shares that assembly and, unlike the WPF control, loads
                // where WPF is absent.
                var assem = new AssemblyName(typeof(SciChart.Charting.Common.Helpers.ActionCommand).Assembly.FullName);
                var version = assem.Version;

                return string.Format("SciChart v{0}", version);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationClientService"/> class.
        /// </summary>
        /// <param name="config">The config.</param>
        [InjectionConstructor]
        public ActivationClientService(IActivationClientConfiguration config) : this(config, null)
        {
        }

        /// <summary>
        /// Without a factory, the parameterless Decoder constructors are used here, in ApplyLicense
        /// and in RemoveLicense. All three branches must stay in step.
        /// </summary>
        public ActivationClientService(IActivationClientConfiguration config, ILicenceFactory licenseFactory)
        {
            Validate.NotNull(config, "config");
            // Every request builds its RestClient from config.Address.
            Validate.NotNull(config.Address, "config.Address");

            _licenseFactory = licenseFactory;
            _config = config;

            if (_licenseFactory != null)
                _license = new Decoder(_licenseFactory);
            else
                _license = new Decoder();

            // The machine id is captured once and sent with every activation, deactivation and
            // request string for the lifetime of this singleton.
            _machineId = _license.LocalMachineId;
        }

        public Task<LookupUserResponse> LookupUser(string username, string password)
        {
            var request = new LookupUserRequest(username, password);
            // This goes through Post, so the default web proxy is used.
            return Post<LookupUserRequest, LookupUserResponse>(request, "LookupUser");
        }

        /// <summary>
        /// Activates the asynchronous.
        /// </summary>
        /// <param name="serialKey">The serial key.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="scheduler"></param>
        /// <returns>Task&lt;ActivationResponse&gt;.</returns>
        public Task<ActivationResponse> ActivateAsync(string serialKey, string username, string password, TaskScheduler scheduler = null)
        {
            // Without a scheduler, the continuation that applies the licence runs on the default
            // task scheduler.
            var taskScheduler = scheduler ?? TaskScheduler.Default;
            var request = new ActivationRequest(serialKey, username, password, _machineId);
            var task = Post<ActivationRequest, ActivationResponse>(request, "Activate");

            // Only the first six characters of the key are logged. Substring requires the serial
            // key to be non-null and at least six characters long.
            Log.Info(string.Format("Making activation request: SerialKey={0}xxxxxxx, Username={1}", serialKey.Substring(0, 6), username));

            return task.Then(activation =>
                                 {
                                     // The licence is saved only when the server reports success.
                                     // A successful response is replaced by ApplyLicense's result,
                                     // which can still fail locally.
                                     if (activation.Success)
                                     {
                                         Log.Info("..Activation response received! Validating license");
                                         return ApplyLicense(activation.DesignTimeLicense);
                                     }

                                     return activation;
                                 }, taskScheduler);
        }

        public Task<ActivationResponse> DeactivateAsync(string username, string password, TaskScheduler scheduler = null)
        {
            var taskScheduler = scheduler ?? TaskScheduler.Default;
            var serialKey = _license.GetSerialKey();
            // With no serial key there is nothing to deactivate. An already-completed failed
            // response is returned without contacting the server.
            if (string.IsNullOrEmpty(serialKey))
            {
                return TaskEx.FromResult(new ActivationResponse(new ActivationException("Your current license has no serial key so cannot be deactivated", null,  ActivationFailureReason.UserUnauthorised)));
            }

            Log.Info(string.Format("Making deactivation request: SerialKey={0}xxxxxxx, Username={1}", serialKey.Substring(0, 6), username));
            var request = new ActivationRequest(serialKey, username, password, _machineId);
            return Post<ActivationRequest, ActivationResponse>(request, "Deactivate")
            .Then(activation =>
            {
                // The local licence is removed only after the server reports success.
                if (activation.Success)
                {
                    RemoveLicense();
                }

            }, taskScheduler);
        }

        /// <summary>
        /// Checks with the Activation service to see if it is online.
        /// </summary>
        /// <returns>A task returning the <see cref="HelloResponse"/> from the activation server.</returns>
        public Task<HelloResponse> HelloAsync(IWebProxy overrideProxy = null)
        {
            // An override proxy applies to this call only and leaves WebRequest.DefaultWebProxy
            // unchanged.
            return Get<HelloResponse>("Hello", overrideProxy);
        }

        /// <summary>
        /// This is the offline path. It builds the same JSON body that Activate would send, without
        /// contacting the server or changing the local licence.
        /// </summary>
        public string GetRequestString(string serialKey, string username, string password)
        {
            var request = new ActivationRequest(serialKey, username, password, _machineId);
            return SimpleJson.SerializeObject(request);
        }

        public string DeactivateManually(string username, string password)
        {
            var serialKey = _license.GetSerialKey();
            if (!string.IsNullOrEmpty(serialKey))
            {
                // Activate = false marks the request as a deactivation. The licence is removed
                // locally before the string is returned, so the machine is unlicensed even if the
                // string is never submitted.
                var request = new ActivationRequest(serialKey, username, password, _machineId) { Activate = false };
                RemoveLicense();
                return SimpleJson.SerializeObject(request);
            }
            else
            {
                // With no serial key the licence is still removed. Callers receive an empty
                // string, which means there is nothing to submit.
                RemoveLicense();
                return "";
            }
        }

        /// <summary>
        /// Ensures the given license is valid, applying it if valid.
        /// </summary>
        /// <param name="licenceString"></param>
        /// <returns></returns>
        public ActivationResponse ApplyLicense(string licenceString)
        {
            // The candidate is decoded and checked before anything is saved, so a rejected string
            // leaves the current licence untouched.
            Decoder testLicense = null;
            if (_licenseFactory != null)
                testLicense = new Decoder(licenceString, _licenseFactory);
            else
                testLicense = new Decoder(licenceString);

            // A valid licence that does not allow debugging is treated as a runtime licence and is
            // refused.
            if (testLicense.IsLicenseValid && !testLicense.AllowDebugging)
            { // Can't activate with a runtime license
                return new ActivationResponse { Success = false, ActivationErrorMessage = "You cannot activate using a runtime license.  Only licenses containing a valid serial key can be activated."};
            }

            // Invalid licences are rejected, except those of type TrialMode, which go on to
            // Activate.
            if (!testLicense.IsLicenseValid && testLicense.Type != Decoder.LicenseType.TrialMode)
            {
                // The message depends only on whether the text carries the contract start and end
                // tags, compared case-insensitively. If the tags are present, the content itself
                // failed validation.
                if (licenceString.ToUpper().StartsWith("<LICENSECONTRACT>") && licenceString.ToUpper().EndsWith("</LICENSECONTRACT>"))
                {
                    return new ActivationResponse
                               {
                                   Success = false,
                                   ActivationErrorMessage = string.Format("The license key provided is invalid. Please contact support with the key you are trying to use.")
                               };
                }
                else
                {
                    return new ActivationResponse
                    {
                        Success = false,
                        ActivationErrorMessage = string.Format("The license key provided is invalid.  Please copy and paste in the entire key starting with <LicenseContract> and ending with </LicenseContract>")
                    };
                }
            }

            // False means the licence could not be stored, and the current _license is kept.
            if (!testLicense.Activate())
            {
                return new ActivationResponse { Success = false, ActivationErrorMessage = "We were unable to save the activated license to your PC, possibly due to permissions issues.\r\nPlease contact tech support with your Order ID and a screenshot of this message, and we will do our best to assist you." };
            }

            // Rebuilt only after a successful save, so the properties report the newly saved
            // licence.
            if (_licenseFactory != null)
                _license = new Decoder(_licenseFactory);
            else
                _license = new Decoder();

            Log.Info("... License applied successfully");
            return new ActivationResponse { Success = true };
        }

        /// <summary>
        /// Removes the active license, deleting it from the machine.
        /// </summary> 
        private void RemoveLicense()
        {
            // The old instance deactivates first. A fresh Decoder then replaces it so the
            // properties stop reporting the removed licence.
            _license.Deactivate();

            if (_licenseFactory != null)
                _license = new Decoder(_licenseFactory);
            else
                _license = new Decoder();
        }
        
        /// <summary>
        /// Runs on the thread pool. Status 0 or any status other than 200 faults the returned task,
        /// so other 2xx codes such as 204 also fail.
        /// </summary>
        private Task<TResponse> Get<TResponse>(string action, IWebProxy proxy = null) where TResponse : new()
        {
            return Task.Factory.StartNew(
                () =>
                {
                    var client = new RestClient(_config.Address);
                    var request = new RestRequest(string.Format("api/activation/{0}", action));
                    // 30000 ms is 30 seconds per request.
                    client.Timeout = 30000;
                    // The proxy is looked up on each call, so a changed default proxy applies to
                    // the next request.
                    client.Proxy = proxy ?? GetProxyService();

                    var response = client.Execute<TResponse>(request);
                    if (response.StatusCode == 0)
                    {
                        // A status of 0 means no response was received from the server
                        throw new Exception("We were unable to reach the Activation Server at vendor.example. Please try again later");
                    }
                    if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        // Something wrong with the request. Throw exception with the response content as the error message
                        var content = response.Content;
                        // The server's response body becomes the exception message when there is
                        // one.
                        throw new Exception(string.IsNullOrEmpty(content) ? "An unknown error occurred sending the request" : content);
                    }

                    var serialized = response.Content;
                    var result = JsonConvert.DeserializeObject<TResponse>(serialized);
                    return result;
                });
        }

        /// <summary>
        /// Status handling is the same as Get. The request object is sent as a JSON body, and the
        /// default web proxy is always used.
        /// </summary>
        private Task<TResponse> Post<TRequest, TResponse>(TRequest request, string action) where TResponse : new()
        {
            return Task.Factory.StartNew(
                () =>
                    {
                        var client = new RestClient(_config.Address);
                        var req = new RestRequest(string.Format("api/activation/{0}", action), Method.POST);
                        req.RequestFormat = DataFormat.Json;
                        req.AddBody(request);
                        client.Timeout = 30000;
                        client.Proxy = GetProxyService();

                        var response = client.Execute<TResponse>(req);
                        if (response.StatusCode == 0)
                        {
                            // A status of 0 means no response was received from the server
                            throw new Exception("We were unable to reach the Activation Server at vendor.example. Please try again later");
                        }
                        if (response.StatusCode != System.Net.HttpStatusCode.OK)
                        {
                            // Something wrong with the request. Throw exception with the response content as the error message
                            var content = response.Content;
                            throw new Exception(string.IsNullOrEmpty(content) ? "An unknown error occurred sending the request" : content);
                        }

                        var serialized = response.Content;
                        var result = JsonConvert.DeserializeObject<TResponse>(serialized);
                        return result;
                    });
        }

        private IWebProxy GetProxyService()
        {
            // Read at each call, so requests use whatever WebRequest.DefaultWebProxy holds at that
            // moment.
            return WebRequest.DefaultWebProxy;
        }
    }
}
