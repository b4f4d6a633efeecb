// Stand-in for the Quasalia licence library (see the project file): the validation entry point.
// No licence key is held, so every validation is refused.

using System;
using System.ComponentModel;

namespace Quasalia.Licensing.Core
{
    public static class LicenseValidation
    {
        /// <summary>
        /// Validates the credentials for the given parameter. There is no licence to validate
        /// against, so it always throws a LicenseException.
        /// </summary>
        public static readonly Action<Credentials, object> Validator = (credentials, parameter) =>
        {
            throw new LicenseException(credentials.GetType(), parameter, "No licence is installed for " + credentials.GetType().Name + ".");
        };
    }
}
