/*
 * Checks the per-type arithmetic returned by GenericMathExt<T>.Math: DateTime arithmetic on ticks
 * that clamps at its bounds, decimal, byte and uint operations that wrap or truncate, and a null
 * math for a type that has none.
 */
using System;
using SciChart.Data.Numerics.GenericMath;
using Xunit;

namespace SciChart.Data.Tests
{
    public class GenericMathTests
    {
        [Fact]
        public void DateTimeMathWorksOnTicksAndClamps()
        {
            var math = GenericMathExt<DateTime>.Math;
            var a = new DateTime(2020, 1, 1);
            var b = new DateTime(2021, 1, 1);
            Assert.Equal(b, math.Max(a, b));
            Assert.Equal(a, math.Min(a, b));
            Assert.Equal(new DateTime((b - a).Ticks), math.Subtract(b, a));
            // a minus b would give negative ticks, so the result clamps to DateTime.MinValue; the
            // next line clamps at MaxValue the same way.
            Assert.Equal(DateTime.MinValue, math.Subtract(a, b));
            Assert.Equal(DateTime.MaxValue, math.Add(DateTime.MaxValue, b));
            // Of the two candidates only b is greater than the first argument a, so b is returned;
            // the uint MinGreaterThan(5, 3, 8) below works the same way.
            Assert.Equal(b, math.MinGreaterThan(a, a, b));
            Assert.Equal((double)a.Ticks, math.ToDouble(a));
        }

        [Fact]
        public void DecimalByteAndUIntMath()
        {
            var dec = GenericMathExt<decimal>.Math;
            Assert.Equal(decimal.MaxValue, dec.MaxValue);
            Assert.Equal(7.5m, dec.Mult(2.5m, 3m));
            Assert.Equal(2.5m, dec.Abs(-2.5m));
            Assert.Equal(0.1m, dec.FromDouble(0.1));

            var bytes = GenericMathExt<byte>.Math;
            byte value = 255;
            Assert.Equal((byte)0, bytes.Inc(ref value));
            Assert.Equal((byte)0, value);
            // Byte addition wraps: 200 + 100 = 300, minus 256 is 44; and 7 * 0.5 = 3.5 becomes 3.
            Assert.Equal((byte)44, bytes.Add(200, 100));
            Assert.Equal((byte)3, bytes.Mult(7, 0.5));

            var uints = GenericMathExt<uint>.Math;
            // 2 - 5 wraps round to 2^32 - 3.
            Assert.Equal(4294967293u, uints.Subtract(2, 5));
            Assert.Equal(8u, uints.MinGreaterThan(5, 3, 8));
            Assert.Equal(3u, uints.Div(7, 2));
            Assert.False(uints.IsNaN(0));
        }

        [Fact]
        public void EveryElementTypeHasItsMath()
        {
            Assert.True(GenericMathExt<double>.Math.IsNaN(double.NaN));
            Assert.Equal(short.MinValue, GenericMathExt<short>.Math.MinValue);
            Assert.Equal(TimeSpan.FromTicks(3), GenericMathExt<TimeSpan>.Math.Add(TimeSpan.FromTicks(1), TimeSpan.FromTicks(2)));
            Assert.Null(GenericMathExt<string>.Math);
        }
    }
}
