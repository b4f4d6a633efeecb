using Utils;
using Xunit;

namespace Utils.Tests
{
    public class NiceStringTests
    {
        [Fact]
        public void FormatsDoubleFloatAndIntBySignificantDigits()
        {
            Assert.Equal("123.5", 123.456.ToNiceString(4));
            Assert.Equal("1.23E5", 123456.0.ToNiceString(3));
            Assert.Equal("5.00E-4", 0.0005.ToNiceString(3, true));
            Assert.Equal("NaN", double.NaN.ToNiceString(3));
            Assert.Equal("3.14", 3.14159.ToNiceString(3));
            Assert.Equal("123.5", 123.456f.ToNiceString(4));
            Assert.Equal("1.23E5", 123456.ToNiceString(3));
        }
    }
}
