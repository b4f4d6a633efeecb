using System;
using Xunit;

namespace SciChart.Core.Tests
{
    public class LicenceTests
    {
        private sealed class NoKeyLicense : LicenseBase
        {
        }

        [Fact]
        public void WithNoLibraryAndNoKeyNothingIsLicensed()
        {
            var license = new NoKeyLicense();
            Assert.Null(license.License);
            Assert.Null(license.LookupLicense("WPF2D"));
            // The absent library gives no answer, so the check throws rather than reporting a licence.
            Assert.Throws<NullReferenceException>(() => LicenseBase.IsLicensed());
            bool isValid = false;
            Assert.Throws<DllNotFoundException>(() => NativeApi.ValidateKey("key", "product", "host", out isValid));
            Assert.False(isValid);
        }
    }
}
