/*
 * Resamples sbyte Y values on a uniform X grid into a point series, with each X computed as xStart
 * + index * xStep. Execute gets the visible X span from the index range, works out how many pixel
 * columns it covers, and compares the points per column with 4 * 2^ResamplingPrecision. When the
 * density is within that limit, every point in range is copied through ResamplingNone. When it is
 * higher, the series holds two points per column, filled by ResamplingUniformMinMaxRange if both Y
 * bounds are sbyte and otherwise by ResamplingUniform. The two Write helpers emit their value
 * pairs in ascending index order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class UniformSByteResampler : PointResamplerBase, IUniformPointResampler<sbyte>
    {
        public void Execute(
            double xStart,
            double xStep,
            IList<sbyte> yColumn,
            IPointSeries pointSeries,
            ResamplingParams resamplingParams)
        {
            int pointCount;
            double xStartVisible;
            double xEndVisible;

            ResamplingMode resamplingMode = resamplingParams.ResamplingMode;
            IndexRange pointRange = resamplingParams.PointRange;
            int viewportWidth = resamplingParams.ViewportWidth;
            DoubleRange visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // Both visible ends are derived arithmetically from the index bounds, because X is
            // never stored per point.
            xStartVisible = xStart + pointRange.Min * xStep;
            xEndVisible = xStart + pointRange.Max * xStep;

            bool needResample = resamplingMode != ResamplingMode.None;

            if (needResample)
            {
                double floatOffset;
                double floatPointCount;

                pointCount = pointRange.Diff + 1;

                // Precision 2, for instance, allows 16 points per pixel column before resampling
                // is switched on.
                var maxPoints = 4 * (int)System.Math.Pow(2, resamplingParams.ResamplingPrecision);

                // The start's fractional pixel is subtracted from the end position so partial
                // pixels do not add a column. Example: a visible range of 0..100 over 500 px with
                // indexes 10..90 at step 1 gives floatOffset 50 and floatPointCount 450, so
                // viewportWidth is 450 - 50 + 1 = 401.
                floatOffset = (xStartVisible - visibleRange.Min) * viewportWidth / visibleRange.Diff;
                var floatingPart = floatOffset - (int)floatOffset;
                floatPointCount = (xEndVisible - visibleRange.Min) * viewportWidth / visibleRange.Diff - floatingPart;

                viewportWidth = (int)System.Math.Ceiling(floatPointCount) - (int)floatOffset + 1;
                // In that example, 81 points over 401 columns is well under the limit, so
                // needResample turns false and all 81 points are kept. Only a true result changes
                // pointCount to two per column.
                needResample = pointCount / (double)viewportWidth > maxPoints;
                pointCount = needResample ? viewportWidth * 2 : pointCount;
            }
            else
            {
                pointCount = pointRange.Diff + 1;
            }

            if (pointSeries == null)
            {
                pointSeries = new UniformXyPointSeries(xStart, xStep, pointCount);
            }
            else
            {
                pointSeries.Count = 0;
            }

            pointSeries.Count = pointCount;
            pointSeries.XRange = new DoubleRange(xStartVisible, xEndVisible);
            pointSeries.OriginalYType = typeof(sbyte);
            // xStep is a double, so this always records typeof(double).
            pointSeries.OriginalXType = xStep.GetType();
            var unCheckedList = ConvertToUncheckedList(yColumn);

            if (!needResample)
            {
                ResamplingNone(unCheckedList.Items, pointSeries, pointRange);
            }
            else
            {
                // Bounds that are null or of another type send the data to ResamplingUniform; only
                // a pair of boxed sbytes is unboxed here.
                if (!(resamplingParams.YMin is sbyte) || !(resamplingParams.YMax is sbyte))
                {
                    ResamplingUniform(xStart, xStep, unCheckedList.Items, pointSeries, pointRange, viewportWidth);
                }
                else
                {
                    ResamplingUniformMinMaxRange(xStart, xStep, unCheckedList.Items, (sbyte) resamplingParams.YMin, (sbyte) resamplingParams.YMax, pointSeries, pointRange, viewportWidth);
                }
            }
        }

        /// <summary>
        /// MinValue goes with StartIndex and MaxValue with EndIndex; whichever index is smaller is
        /// written first, and a tie falls to the else branch. The caller must supply two slots in
        /// each array.
        /// </summary>
        private static unsafe void WriteEnvelope(int* indexes, double* values, ref SByteEnvelope envelope)
        {
            if (envelope.StartIndex > envelope.EndIndex)
            {
                indexes[0] = envelope.EndIndex;
                values[0] = envelope.MaxValue;
                indexes[1] = envelope.StartIndex;
                values[1] = envelope.MinValue;
            }
            else
            {
                indexes[0] = envelope.StartIndex;
                values[0] = envelope.MinValue;
                indexes[1] = envelope.EndIndex;
                values[1] = envelope.MaxValue;
            }
        }

        /// <summary>
        /// Mirrors WriteEnvelope: FirstValue stays with StartPoint and LastValue with EndPoint, in
        /// ascending index order.
        /// </summary>
        private static unsafe void WriteExtremes(int* indexes, double* values, ref SByteExtremes extremes)
        {
            if (extremes.StartPoint > extremes.EndPoint)
            {
                indexes[0] = extremes.EndPoint;
                values[0] = extremes.LastValue;
                indexes[1] = extremes.StartPoint;
                values[1] = extremes.FirstValue;
            }
            else
            {
                indexes[0] = extremes.StartPoint;
                values[0] = extremes.FirstValue;
                indexes[1] = extremes.EndPoint;
                values[1] = extremes.LastValue;
            }
        }

        [StructLayout(LayoutKind.Auto)]
        private struct SByteEnvelope
        {
            public int StartIndex;
            public int EndIndex;
            public sbyte MinValue;
            public sbyte MaxValue;
        }

        /// <summary>
        /// With LayoutKind.Auto, the runtime is free to choose the field order in memory.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct SByteExtremes
        {
            public int StartPoint;
            public int EndPoint;
            public sbyte FirstValue;
            public sbyte LastValue;
        }
    }
}
