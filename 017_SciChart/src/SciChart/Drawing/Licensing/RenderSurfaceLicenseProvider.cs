using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Media;
using Quasalia.Licensing.Core;
using SciChart.Core.Extensions;

namespace SciChart.Drawing.Licensing
{
    /// <summary>
    /// Provides a SciChart License for Licensing this assembly. 
    /// Do not use this type
    /// </summary>
    public class RenderSurfaceLicenseProvider : Credentials, IQuasaliaLicenseProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenderSurfaceLicenseProvider"/> class.
        /// </summary>
        public RenderSurfaceLicenseProvider()
        {
        }

        /// <summary>
        /// Validates this instance of RenderSurfaceLicenseProvider
        /// </summary>
        /// <param name="parameter">The parameter passed on to the license validation</param>
        public void Validate(object parameter)
        {
            // Validation itself lives in the shared licensing engine; this instance is passed in
            // as the credentials to check, and the caller's parameter goes through unchanged.
            LicenseValidation.Validator.Invoke(this, parameter);
        }
    }
}
