// Stand-in for the Quasalia licence library (see the project file): the base of the licence
// providers, which hand themselves to LicenseValidation.Validator.

namespace Quasalia.Licensing.Core
{
    /// <summary>
    /// The credentials a licence provider presents for validation.
    /// </summary>
    public abstract class Credentials
    {
    }
}
