using System;
using SciChart.Charting2D.Interop;
using Xunit;

namespace SciChart.Data.Tests
{
    public class InteropTests
    {
        [Fact]
        public void DisposedVectorsThrowBeforeReachingTheEngine()
        {
            // A disposed wrapper holds a zero handle and no longer owns it; the engine is never called.
            var doubles = new Vectord(IntPtr.Zero, false);
            var ulongs = new Vectorul(IntPtr.Zero, false);
            var vector4 = new SELLAVEXVector4(IntPtr.Zero, false);

            Assert.Throws<NullReferenceException>(() => doubles.Count);
            Assert.Throws<NullReferenceException>(() => doubles.Capacity);
            Assert.Throws<NullReferenceException>(() => ulongs.Count);
            Assert.Throws<NullReferenceException>(() => vector4.x);
            Assert.Throws<NullReferenceException>(() => vector4.w = 1f);
        }
    }
}
