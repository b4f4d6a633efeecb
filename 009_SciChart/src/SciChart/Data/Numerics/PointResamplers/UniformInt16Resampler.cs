/*
 * Builds a drawable point series from an evenly spaced Int16 Y column, where the X of index i is
 * xStart + i * xStep. Execute finds the X span of the requested index range and estimates how many
 * pixel columns that span covers. It thins the data only when there are more points per column
 * than the precision setting allows. It then sizes the output series, records the source types,
 * and passes the raw array to the no-resampling, min-max or Y-range routine. The two Write helpers
 * store a segment's first and last sample in index order.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using SciChart.Data.Model;

    public partial class UniformInt16Resampler : PointResamplerBase, IUniformPointResampler<Int16>
    {
        /// <summary>
        /// A resampling mode other than None may still be dropped below when the data is sparse
        /// enough, so the mode alone does not pick the path.
        /// </summary>
        public void Execute(double xStart, double xStep, IList<Int16> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var resamplingMode = resamplingParams.ResamplingMode;

            var pointRange = resamplingParams.PointRange;
            var pointCount = resamplingParams.ViewportWidth;
            var visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // X values of the first and last point in range; with xStart 100, xStep 0.5 and
            // PointRange 10..20 they are 105 and 110.
            double startRange = xStart + pointRange.Min * xStep;
            double endRange = xStart + pointRange.Max * xStep;

            bool doResampling = resamplingMode != ResamplingMode.None;
            // Inclusive index count: PointRange 0..9999 gives 10000.
            var diff = pointRange.Diff + 1;

            if (doResampling)
            {
                // Precision 0 allows 4 points per pixel and precision 2 allows 16.
                int maxPointsPerPixel = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                // Pixel offset of the first point within the viewport. Its fractional part is
                // taken off the end position, so the column count follows whole pixels.
                var startPosition = ((startRange - visibleRange.Min) * pointCount / visibleRange.Diff);
                var startFraction = startPosition - (int) startPosition;

                // Example: width 100, visible 0..100 and X span 10.5..60.5 give startPosition
                // 10.5, fraction 0.5 and pointCount ceil(60.0) - 10 + 1 = 51.
                pointCount = (int)Math.Ceiling((endRange - visibleRange.Min) * pointCount / visibleRange.Diff - startFraction) - (int)startPosition + 1;
                // With 10000 points over 51 columns the ratio is about 196, above 8 at precision
                // 1. Resampling goes ahead and the series is sized 102, two values per column.
                doResampling = (diff / (double) pointCount) > maxPointsPerPixel;

                diff = doResampling ? pointCount * 2 : diff;
            }

            if (pointSeries == null)
            {
                pointSeries = new UniformXyPointSeries(xStart, xStep, diff);
            }
            else
            {
                // A reused series is cleared to zero before it takes its new size.
                pointSeries.Count = 0;
            }
            pointSeries.Count = diff;

            pointSeries.XRange = new DoubleRange(startRange, endRange);

            pointSeries.OriginalYType = typeof(short);
            // xStep is declared double, so this is always typeof(double).
            pointSeries.OriginalXType = xStep.GetType();

            var yArray = ConvertToUncheckedList(yColumn);

            if (!doResampling)
            {
                ResampleNone(yArray.Items, pointSeries, pointRange);
            }
            else if (resamplingParams.YMin is short
                && resamplingParams.YMax is short)
            {
                // The min-max routine is used only when both bounds are boxed Int16 exactly. A
                // boxed int or any other type, or null, sends the call to ResampleYRange.
                ResampleMinMax(xStart, xStep, yArray.Items, (short)resamplingParams.YMin, (short)resamplingParams.YMax,
                    pointSeries, pointRange, pointCount);
            }
            else
            {
                ResampleYRange(xStart, xStep, yArray.Items, pointSeries, pointRange, pointCount);
            }
        }

        /// <summary>
        /// Writes a segment's two samples into slots 0 and 1 of both buffers, with the smaller
        /// index first, so output stays in X order whichever sample was found first. Each buffer
        /// needs room for two entries.
        /// </summary>
        private static unsafe void WriteSegmentState(int* xIndexes, double* yValues, ref Int16SegmentState segment)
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
        /// Same index ordering as WriteSegmentState, applied to the record struct.
        /// </summary>
        private static unsafe void WriteSegmentRecord(int* xIndexes, double* yValues, ref Int16SegmentRecord segment)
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
        /// Auto layout lets the runtime arrange these fields in memory. FirstIndex may exceed
        /// LastIndex, which the Write helpers reorder.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct Int16SegmentState
        {
            public int FirstIndex;
            public int LastIndex;
            public Int16 FirstValue;
            public Int16 LastValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct Int16SegmentRecord
        {
            public int FirstIndex;
            public int LastIndex;
            public Int16 FirstValue;
            public Int16 LastValue;
        }
    }
}
