/*
 * Supplies the proxy and credentials for web requests, taking each setting from a constructor
 * override when one is given and otherwise from the saved user settings, read again on every
 * access. GetProxy and IsBypassed defer to the system proxy when UseDefaultProxy is true;
 * otherwise every destination goes through ProxyAddress with nothing bypassed. Credentials
 * likewise returns the process default credentials or a NetworkCredential built from Username and
 * the decrypted saved Password.
 */
using System;
using System.Net;
using System.Security.Cryptography;

namespace SciChart.LicensingWizard.Services
{
    public class CredentialledProxy : IWebProxy
    {
        /// <summary>
        /// Each override left null falls back to the matching saved setting, and the nullable bools
        /// let an explicit false override a saved true.
        /// </summary>
        private readonly bool? _overrideUseDefaultProxy;
        private readonly string _overrideProxyAddress;
        private readonly bool? _overrideUseDefaultCredentials;
        private readonly string _overrideUsername;
        private readonly string _overridePassword;

        /// <summary>
        /// Gets the use default proxy.
        /// </summary>
        /// <value>The use default proxy.</value>
        public bool UseDefaultProxy { get { return _overrideUseDefaultProxy.GetValueOrDefault(Properties.Settings.Default.UseDefaultProxy); } }

        /// <summary>
        /// Gets the proxy address.
        /// </summary>
        /// <value>The proxy address.</value>
        public string ProxyAddress { get { return _overrideProxyAddress ?? Properties.Settings.Default.ProxyAddress; } }

        /// <summary>
        /// Gets the use default credentials.
        /// </summary>
        /// <value>The use default credentials.</value>
        public bool UseDefaultCredentials { get { return _overrideUseDefaultCredentials.GetValueOrDefault(Properties.Settings.Default.UseDefaultCredentials); } }

        /// <summary>
        /// Gets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username { get { return _overrideUsername ?? Properties.Settings.Default.Username; } }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get { return _overridePassword ?? PasswordHelper.Decrypt(Properties.Settings.Default.Password); } }

        public CredentialledProxy()
        {
        }

        public CredentialledProxy(bool? overrideUseDefaultProxy, string overrideProxyAddress, bool? overrideUseDefaultCredentials, string overrideUsername, string overridePassword)
        {
            _overrideUseDefaultProxy = overrideUseDefaultProxy;
            _overrideProxyAddress = overrideProxyAddress;
            _overrideUseDefaultCredentials = overrideUseDefaultCredentials;
            _overrideUsername = overrideUsername;
            _overridePassword = overridePassword;
        }

        public Uri GetProxy(Uri destination)
        {
            // When ProxyAddress is null or not an absolute URI, the Uri constructor in the else
            // branch throws on each request.
            if (UseDefaultProxy)
                return WebRequest.GetSystemWebProxy().GetProxy(destination);
            else
                return new Uri(ProxyAddress);
        }

        public bool IsBypassed(Uri host)
        {
            if (UseDefaultProxy)
                return WebRequest.GetSystemWebProxy().IsBypassed(host);
            else
                return false;
        }

        public ICredentials Credentials
        {
            get
            {
                // A new NetworkCredential is built on each read, so changed settings take effect
                // without recreating the proxy.
                if (UseDefaultCredentials)
                    return CredentialCache.DefaultCredentials;
                else
                    return new NetworkCredential(Username, Password);
            }

            // Assigned credentials are discarded, and the getter always derives them from
            // UseDefaultCredentials and the stored values.
            set
            {
            }
        }
    }
}
