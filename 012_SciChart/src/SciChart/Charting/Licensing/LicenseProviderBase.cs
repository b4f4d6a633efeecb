using Quasalia.Licensing.Core;

namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// A licence provider; its checks run in the licensing library through
    /// <see cref="LicenseDispatcher"/>.
    /// </summary>
    internal interface ILicenseSink
    {
    }

    /// <summary>
    /// The base of the licence providers: the credentials the licence library validates.
    /// </summary>
    internal abstract class LicenseProviderBase : Credentials
    {
        /// <summary>
        /// The licence installed on this machine, as the licence library reads it.
        /// </summary>
        internal static Decoder License { get; private set; }

        /// <summary>
        /// Reads the installed licence, once.
        /// </summary>
        internal static void Initialize()
        {
            if (License == null)
            {
                License = new Decoder();
            }
        }
    }
}
