// Stand-in for the licence decoder of the Quasalia licence library. The real library checks a
// signed licence with its key; this one holds no key, so it validates none: no licence is ever
// installed, every licence text it is given is refused, and Activate stores nothing.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Quasalia.Licensing.Core
{
    public class Decoder
    {
        public enum LicenseType
        {
            Trial,
            Professional,
            MaintenanceExpired,
            TrialExpired,
            Blacklisted,
            DeveloperOnly,
            TrialMode,
        }

        /// <summary>
        /// Reads the installed licence: with no key none can be valid, so none is installed.
        /// </summary>
        public Decoder()
        {
            Type = LicenseType.TrialExpired;
            SecondaryType = LicenseType.TrialExpired;
            SecondaryContract = new LicenseContract();
        }

        public Decoder(ILicenceFactory licenseFactory) : this()
        {
        }

        /// <summary>
        /// Decodes a licence text, which is refused: there is no key to check its signature.
        /// </summary>
        public Decoder(string licenseString) : this()
        {
        }

        public Decoder(string licenseString, ILicenceFactory licenseFactory) : this(licenseString)
        {
        }

        public bool IsLicenseValid { get { return false; } }

        public bool AllowDebugging { get { return false; } }

        /// <summary>
        /// True while no licence is activated.
        /// </summary>
        public bool IsTrial { get { return true; } }

        public LicenseType Type { get; private set; }

        public DateTime ExpiresOn { get { return DateTime.MinValue; } }

        public int LicenseDaysRemaining { get { return 0; } }

        public LicenseType SecondaryType { get; private set; }

        public LicenseContract SecondaryContract { get; private set; }

        /// <summary>
        /// Identifies this machine in activation requests: a SHA-256 digest of the machine name.
        /// </summary>
        public string LocalMachineId
        {
            get
            {
                using (var sha = SHA256.Create())
                    return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "");
            }
        }

        public string GetLicensedTo() { return null; }

        public string GetProductCode() { return null; }

        public int GetLicensedDevelopers() { return 0; }

        public string GetOrderId() { return null; }

        public string GetSerialKey() { return null; }

        /// <summary>
        /// Stores this licence as the installed one: a refused licence is never stored.
        /// </summary>
        public bool Activate()
        {
            return IsLicenseValid;
        }

        /// <summary>
        /// Removes the installed licence; none is ever installed.
        /// </summary>
        public void Deactivate()
        {
        }
    }

    /// <summary>
    /// The terms of one licence (the trial's, as the decoder's secondary contract).
    /// </summary>
    public class LicenseContract
    {
        public DateTime ExpiresOn { get; set; }
    }
}
