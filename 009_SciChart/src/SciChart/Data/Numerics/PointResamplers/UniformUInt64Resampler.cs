/*
 * Produces a drawable point series from an evenly spaced ulong Y column, where index i sits at X =
 * xStart + i * xStep. Execute works out the X span of the requested indices and the number of
 * pixel columns it fills. It thins the data only when points per column exceed the precision
 * limit, and otherwise keeps every point in range. It sizes the series to match, records the
 * source types, and passes the raw array to the no-resampling, min-max or Y-range routine. The
 * Write helpers store each segment's two samples in index order.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using SciChart.Data.Model;

    public partial class UniformUInt64Resampler : PointResamplerBase, IUniformPointResampler<ulong>
    {
        /// <summary>
        /// A resampling mode other than None is only a request; the density test below can still
        /// turn resampling off.
        /// </summary>
        public void Execute(double xStart, double xStep, IList<ulong> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var resamplingMode = resamplingParams.ResamplingMode;

            var pointRange = resamplingParams.PointRange;
            var pointCount = resamplingParams.ViewportWidth;
            var visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // First and last X in range; xStart 50, xStep 10 and PointRange 0..99 give 50 and
            // 1040.
            double startRange = xStart + pointRange.Min * xStep;
            double endRange = xStart + pointRange.Max * xStep;

            bool doResampling = resamplingMode != ResamplingMode.None;
            // Bounds are inclusive, so 0..99 counts 100 points.
            var diff = pointRange.Diff + 1;

            if (doResampling)
            {
                // Allowed points per pixel: 4 at precision 0, 32 at precision 3.
                int maxPointsPerPixel = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                // Pixel position of the range start inside the viewport. Subtracting its fraction
                // from the end position counts only whole columns.
                var startPosition = ((startRange - visibleRange.Min) * pointCount / visibleRange.Diff);
                var startFraction = startPosition - (int) startPosition;

                // Example: width 500, visible 0..1000 and X span 50..1040 give startPosition 25,
                // fraction 0 and pointCount ceil(520) - 25 + 1 = 496.
                pointCount = (int)Math.Ceiling((endRange - visibleRange.Min) * pointCount / visibleRange.Diff - startFraction) - (int)startPosition + 1;
                // With 100 points over 496 columns the ratio is about 0.2, so no resampling
                // happens and all 100 points are kept.
                doResampling = (diff / (double) pointCount) > maxPointsPerPixel;

                diff = doResampling ? pointCount * 2 : diff;
            }

            if (pointSeries == null)
            {
                pointSeries = new UniformXyPointSeries(xStart, xStep, diff);
            }
            else
            {
                // A reused series is first emptied, then given its new size.
                pointSeries.Count = 0;
            }
            pointSeries.Count = diff;

            pointSeries.XRange = new DoubleRange(startRange, endRange);

            pointSeries.OriginalYType = typeof(ulong);
            // Always typeof(double), since xStep is typed double.
            pointSeries.OriginalXType = xStep.GetType();

            var yArray = ConvertToUncheckedList(yColumn);

            if (!doResampling)
            {
                ResampleNone(yArray.Items, pointSeries, pointRange);
            }
            else if (resamplingParams.YMin is ulong
                && resamplingParams.YMax is ulong)
            {
                // Bounds reach the min-max routine only when both are boxed ulong. Any other boxed
                // type, or null, sends the data to ResampleYRange.
                ResampleMinMax(xStart, xStep, yArray.Items, (ulong)resamplingParams.YMin, (ulong)resamplingParams.YMax,
                    pointSeries, pointRange, pointCount);
            }
            else
            {
                ResampleYRange(xStart, xStep, yArray.Items, pointSeries, pointRange, pointCount);
            }
        }

        /// <summary>
        /// Writes the segment's two samples with the smaller index first. Converting ulong to
        /// double rounds values above 2^53 to the nearest representable double.
        /// </summary>
        private static unsafe void WriteSegmentState(int* xIndexes, double* yValues, ref UInt64SegmentState segment)
        {
            if (segment.FirstIndex > segment.LastIndex)
            {
                xIndexes[0] = segment.LastIndex;
                yValues[0] = segment.LastValue;
                xIndexes[1] = segment.FirstIndex;
                yValues[1] = segment.FirstValue;
            }
            else
            {
                xIndexes[0] = segment.FirstIndex;
                yValues[0] = segment.FirstValue;
                xIndexes[1] = segment.LastIndex;
                yValues[1] = segment.LastValue;
            }
        }

        /// <summary>
        /// Index-ordered write for the record struct, matching WriteSegmentState.
        /// </summary>
        private static unsafe void WriteSegmentRecord(int* xIndexes, double* yValues, ref UInt64SegmentRecord segment)
        {
            if (segment.FirstIndex > segment.LastIndex)
            {
                xIndexes[0] = segment.LastIndex;
                yValues[0] = segment.LastValue;
                xIndexes[1] = segment.FirstIndex;
                yValues[1] = segment.FirstValue;
            }
            else
            {
                xIndexes[0] = segment.FirstIndex;
                yValues[0] = segment.FirstValue;
                xIndexes[1] = segment.LastIndex;
                yValues[1] = segment.LastValue;
            }
        }

        /// <summary>
        /// Fields are laid out by the runtime. FirstIndex may be greater than LastIndex, and the
        /// Write helpers swap them when it is.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct UInt64SegmentState
        {
            public int FirstIndex;
            public int LastIndex;
            public ulong FirstValue;
            public ulong LastValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct UInt64SegmentRecord
        {
            public int FirstIndex;
            public int LastIndex;
            public ulong FirstValue;
            public ulong LastValue;
        }
    }
}
