using EthInterfaces;
using Xunit;

namespace EthInterfaces.Tests
{
    public class StaticAddressTests
    {
        // A check that let these through would reach PowerShell, which does not run here, and
        // the call would throw instead of returning false.
        [Theory]
        [InlineData("10.1.300.11", "255.255.255.0")]
        [InlineData("Auto", "255.255.255.0")]
        [InlineData("10.1.11.11", "255.255.0.x")]
        public void InvalidAddressOrMaskIsRefusedBeforeNetsh(string address, string mask)
        {
            Assert.False(EthIntefaceHelper.SetAdapterStaticIPAddress("Ethernet", address, mask));
        }
    }
}
