/*
 * Fills a point series with byte Y values laid on a uniform X grid, where the X of index i is
 * xStart + i * xStep. Execute finds the X span of the requested index range, turns it into a count
 * of pixel columns, and checks whether the points per column exceed a limit set by
 * ResamplingPrecision. Below that limit the points in range go to ResamplingNone. Above it, the
 * series is sized to two points per column and filled by ResamplingUniform, or by
 * ResamplingUniformMinMaxRange when byte Y bounds are given. WriteEnvelope and WriteExtremes write
 * a two-point pair in index order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class UniformByteResampler : PointResamplerBase, IUniformPointResampler<byte>
    {
        public void Execute(
            double xStart,
            double xStep,
            IList<byte> yColumn,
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

            // The grid is uniform, so the X span comes from the index bounds alone, without
            // reading any X values.
            xStartVisible = xStart + pointRange.Min * xStep;
            xEndVisible = xStart + pointRange.Max * xStep;

            bool needResample = resamplingMode != ResamplingMode.None;

            if (needResample)
            {
                double floatOffset;
                double floatPointCount;

                pointCount = pointRange.Diff + 1;

                // The density limit is 4 * 2^ResamplingPrecision points per column; for example, a
                // precision of 1 gives 8.
                var maxPoints = 4 * (int)System.Math.Pow(2, resamplingParams.ResamplingPrecision);

                // Both ends are mapped to pixels, and the fractional pixel of the start is taken
                // off the end so the column count lines up with whole pixels. Example: a visible
                // range of 0..100 over 500 px, xStep 0.01 and indexes 0..9999 give floatOffset 0
                // and floatPointCount 499.95, so viewportWidth becomes 500 - 0 + 1 = 501.
                floatOffset = (xStartVisible - visibleRange.Min) * viewportWidth / visibleRange.Diff;
                var floatingPart = floatOffset - (int)floatOffset;
                floatPointCount = (xEndVisible - visibleRange.Min) * viewportWidth / visibleRange.Diff - floatingPart;

                viewportWidth = (int)System.Math.Ceiling(floatPointCount) - (int)floatOffset + 1;
                // Continuing the example, 10000 points over 501 columns is about 20 per column,
                // which is above 8, so resampling runs and pointCount becomes 1002. When a mode is
                // set but the density is low, the raw count is kept.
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
            pointSeries.OriginalYType = typeof(byte);
            // This is always typeof(double), because xStep is declared as a double.
            pointSeries.OriginalXType = xStep.GetType();
            var unCheckedList = ConvertToUncheckedList(yColumn);

            if (!needResample)
            {
                ResamplingNone(unCheckedList.Items, pointSeries, pointRange);
            }
            else
            {
                // A null or non-byte bound fails the type test, so the min-max variant runs only
                // when both bounds are boxed bytes.
                if (!(resamplingParams.YMin is byte) || !(resamplingParams.YMax is byte))
                {
                    ResamplingUniform(xStart, xStep, unCheckedList.Items, pointSeries, pointRange, viewportWidth);
                }
                else
                {
                    ResamplingUniformMinMaxRange(xStart, xStep, unCheckedList.Items, (byte) resamplingParams.YMin, (byte) resamplingParams.YMax, pointSeries, pointRange, viewportWidth);
                }
            }
        }

        /// <summary>
        /// Pairs MinValue with StartIndex and MaxValue with EndIndex, then writes the pair with the
        /// smaller index first; equal indexes take the second branch. Both pointers need room for
        /// two elements.
        /// </summary>
        private static unsafe void WriteEnvelope(int* indexes, double* values, ref ByteEnvelope envelope)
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
        /// Uses the same ordering as WriteEnvelope, pairing FirstValue with StartPoint and
        /// LastValue with EndPoint.
        /// </summary>
        private static unsafe void WriteExtremes(int* indexes, double* values, ref ByteExtremes extremes)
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

        /// <summary>
        /// Auto layout lets the runtime reorder these fields in memory.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct ByteEnvelope
        {
            public int StartIndex;
            public int EndIndex;
            public byte MinValue;
            public byte MaxValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct ByteExtremes
        {
            public int StartPoint;
            public int EndPoint;
            public byte FirstValue;
            public byte LastValue;
        }
    }
}
