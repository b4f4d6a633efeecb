using System.Collections.Generic;
using System.Text;
using Xunit;

namespace SkyAssistant.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void Console_CharAndHexConversionBothWays()
        {
            var bytes = new List<byte> { 0x48, 0x69, 0x21 };

            Assert.Equal("48 69 21 ", Utilities.BytesToText(bytes, ReceiveMode.Hex, Encoding.ASCII));
            Assert.Equal("Hi!", Utilities.BytesToText(bytes, ReceiveMode.Character, Encoding.ASCII));
            Assert.Equal("48 69 21", Utilities.ToSpecifiedText("Hi!", SendMode.Hex, Encoding.ASCII));
            Assert.Equal("Hi!", Utilities.ToSpecifiedText(" 48 69 21 ", SendMode.Character, Encoding.ASCII));
        }
    }
}
