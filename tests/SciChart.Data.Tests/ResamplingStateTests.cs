using System;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;
using Xunit;

namespace SciChart.Data.Tests
{
    public class ResamplingStateTests
    {
        // 200 pixel columns over X 0 to 2000: 10 X units, so 10 points at X = index, per column.
        private const int Width = 200;

        /// <summary>
        /// The state of a pass that follows one over points 0 to 999, both with X = index unless
        /// xOf says otherwise; the last pass resampled lastXRange (X 0 to 999 by default).
        /// </summary>
        private static ResamplingState Calculate(int lastPoint, IRange visibleRange = null, DoubleRange xRange = null,
            bool evenlySpaced = true, DoubleRange lastXRange = null, bool experimental = true, Func<int, double> xOf = null)
        {
            xOf = xOf ?? (i => i);
            var resamplingParams = new ResamplingParams
            {
                PointRange = new IndexRange(0, lastPoint),
                LastPointRange = new IndexRange(0, 999),
                VisibleRange = visibleRange ?? new DoubleRange(0, 2000),
                LastVisibleRange = new DoubleRange(0, 2000),
                ViewportWidth = Width,
                LastViewportWidth = Width,
                IsSortedData = true,
                IsEvenlySpacedData = evenlySpaced,
                EnableExperimentalResampling = experimental,
            };
            var lastPointSeries = new Point2DSeries(0) { Count = 2 * Width, XRange = lastXRange ?? new DoubleRange(0, 999) };

            var state = new ResamplingState(lastPointSeries, resamplingParams);
            state.Calculate(xRange ?? new DoubleRange(xOf(0), xOf(lastPoint)), r => new DoubleRange(xOf(r.Min), xOf(r.Max)));
            return state;
        }

        [Fact]
        public void AppendedPointsAreResampledOnTheirOwnOverTheColumnsTheySpan()
        {
            var state = Calculate(1099);

            Assert.Equal(ResamplingOperation.PartialResample, state.Operation);
            // 100 new points at 10 points per column.
            Assert.Equal(10, state.NewPointsWidth);
            Assert.Equal(1000, state.FirstNewIndex);
            Assert.Equal(1099, state.LastNewIndex);
            // The X window starts at the last point already resampled.
            Assert.Equal(999, state.XRangeStartIndex);
            Assert.Equal(1099, state.XRangeEndIndex);

            // One new point still gets a column and a window of two points.
            var onePoint = Calculate(1000);
            Assert.Equal(1, onePoint.NewPointsWidth);
            Assert.Equal(1000, onePoint.FirstNewIndex);
            Assert.Equal(1000, onePoint.LastNewIndex);
            Assert.Equal(999, onePoint.XRangeStartIndex);
        }

        [Fact]
        public void TheLastPassIsKeptOnlyWhileTheViewAndTheDataAllowIt()
        {
            Assert.Equal(ResamplingOperation.NoOperation, Calculate(999).Operation);

            // Scrolled, zoomed, data past the right edge, data starting right of the left edge.
            Assert.Equal(ResamplingOperation.FullResample, Calculate(1099, new DoubleRange(100, 2100)).Operation);
            Assert.Equal(ResamplingOperation.FullResample, Calculate(1099, new DoubleRange(0, 1500)).Operation);
            Assert.Equal(ResamplingOperation.FullResample, Calculate(1099, xRange: new DoubleRange(0, 2100)).Operation);
            Assert.Equal(ResamplingOperation.FullResample, Calculate(1099, xRange: new DoubleRange(300, 1099)).Operation);

            // Reuse is asked for by the caller.
            Assert.Equal(ResamplingOperation.FullResample, Calculate(1099, experimental: false).Operation);
        }

        [Fact]
        public void UnevenlySpacedDataIsCheckedAgainstTheLastPassAndWindowedByX()
        {
            // X grows with the square of the index: points 999 to 1099 lie at X 998 to 1207.8.
            Func<int, double> xOf = i => i * (double)i / 1000;
            var state = Calculate(1099, evenlySpaced: false, lastXRange: new DoubleRange(0, xOf(999)), xOf: xOf);

            Assert.Equal(ResamplingOperation.PartialResample, state.Operation);
            // The columns follow the new points' X span, 209.8 units at 10 units a column.
            Assert.Equal(21, state.NewPointsWidth);
            Assert.Equal(999, state.XRangeStartIndex);
            Assert.Equal(1099, state.XRangeEndIndex);

            // A last pass that reached past the data's end is not built on; evenly spaced data
            // is not checked for it.
            var stale = new DoubleRange(0, 1500);
            Assert.Equal(ResamplingOperation.FullResample, Calculate(1099, evenlySpaced: false, lastXRange: stale, xOf: xOf).Operation);
            Assert.Equal(ResamplingOperation.PartialResample, Calculate(1099, lastXRange: stale).Operation);
        }
    }
}
