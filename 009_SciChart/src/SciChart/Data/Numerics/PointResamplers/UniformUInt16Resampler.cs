/*
 * Turns an evenly spaced UInt16 Y column into a drawable point series whose X at index i is xStart
 * + i * xStep. Execute maps the requested index range to an X span, works out how many pixel
 * columns it covers, and thins the data only when points per column exceed a limit set by the
 * precision. The output is sized to every point in range or two per column. The raw array then
 * goes to the no-resampling, min-max or Y-range routine. The Write helpers emit a segment's two
 * samples in ascending index order.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using SciChart.Data.Model;

    public partial class UniformUInt16Resampler : PointResamplerBase, IUniformPointResampler<UInt16>
    {
        /// <summary>
        /// The mode only allows resampling; whether it happens depends on the density test further
        /// down.
        /// </summary>
        public void Execute(double xStart, double xStep, IList<UInt16> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var resamplingMode = resamplingParams.ResamplingMode;

            var pointRange = resamplingParams.PointRange;
            var pointCount = resamplingParams.ViewportWidth;
            var visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // Range ends in X: with xStart 0, xStep 2 and PointRange 5..15 they are 10 and 30.
            double startRange = xStart + pointRange.Min * xStep;
            double endRange = xStart + pointRange.Max * xStep;

            bool doResampling = resamplingMode != ResamplingMode.None;
            // PointRange holds inclusive bounds, so 5..15 means 11 points.
            var diff = pointRange.Diff + 1;

            if (doResampling)
            {
                // The limit doubles with each precision step: 4, 8, 16 for precision 0, 1, 2.
                int maxPointsPerPixel = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                // Position of the first point in pixels from the viewport's left edge. The
                // fraction kept here is removed from the end position, so partial pixels are not
                // counted twice.
                var startPosition = ((startRange - visibleRange.Min) * pointCount / visibleRange.Diff);
                var startFraction = startPosition - (int) startPosition;

                // Example: width 200, visible 0..400 and X span 10..30 give startPosition 5,
                // fraction 0 and pointCount ceil(15) - 5 + 1 = 11.
                pointCount = (int)Math.Ceiling((endRange - visibleRange.Min) * pointCount / visibleRange.Diff - startFraction) - (int)startPosition + 1;
                // With 11 points over 11 columns the ratio is 1, below any limit, so the full 11
                // points are kept.
                doResampling = (diff / (double) pointCount) > maxPointsPerPixel;

                diff = doResampling ? pointCount * 2 : diff;
            }

            if (pointSeries == null)
            {
                pointSeries = new UniformXyPointSeries(xStart, xStep, diff);
            }
            else
            {
                // A reused series is set to zero length before it is resized.
                pointSeries.Count = 0;
            }
            pointSeries.Count = diff;

            pointSeries.XRange = new DoubleRange(startRange, endRange);

            pointSeries.OriginalYType = typeof(UInt16);
            // Always typeof(double), because xStep is a double parameter.
            pointSeries.OriginalXType = xStep.GetType();

            var yArray = ConvertToUncheckedList(yColumn);

            if (!doResampling)
            {
                ResampleNone(yArray.Items, pointSeries, pointRange);
            }
            else if (resamplingParams.YMin is UInt16
                && resamplingParams.YMax is UInt16)
            {
                // Only bounds boxed as exactly UInt16 reach this path. A boxed int, null or any
                // other type falls through to ResampleYRange.
                ResampleMinMax(xStart, xStep, yArray.Items, (UInt16)resamplingParams.YMin, (UInt16)resamplingParams.YMax,
                    pointSeries, pointRange, pointCount);
            }
            else
            {
                ResampleYRange(xStart, xStep, yArray.Items, pointSeries, pointRange, pointCount);
            }
        }

        /// <summary>
        /// Puts a segment's first and last sample into the two-entry buffers with the lower index
        /// in slot 0, so the points keep X order even when the higher index was seen first.
        /// </summary>
        private static unsafe void WriteSegmentState(int* xIndexes, double* yValues, ref UInt16SegmentState segment)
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
        /// Orders the record struct's two samples by index, just as WriteSegmentState does.
        /// </summary>
        private static unsafe void WriteSegmentRecord(int* xIndexes, double* yValues, ref UInt16SegmentRecord segment)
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
        /// Auto layout leaves field placement to the runtime. The two indices are not kept in
        /// order, which the Write helpers handle.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct UInt16SegmentState
        {
            public int FirstIndex;
            public int LastIndex;
            public UInt16 FirstValue;
            public UInt16 LastValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct UInt16SegmentRecord
        {
            public int FirstIndex;
            public int LastIndex;
            public UInt16 FirstValue;
            public UInt16 LastValue;
        }
    }
}
