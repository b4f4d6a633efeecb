/*
 * Turns a uniformly spaced float y column, where x is xStart + index * xStep, into a point series
 * ready for drawing. Execute measures how many pixels the selected index range spans. It bins only
 * when more than 4 * 2^ResamplingPrecision points would share a pixel, and then sizes the output
 * to two points per pixel. It then copies the points, runs a finite-only pass when float y bounds
 * are given, or runs a metadata-only pass. The WriteFirstAndLast overloads widen a bucket's two
 * float extremes to double and write them in index order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class UniformSingleResampler : PointResamplerBase, IUniformPointResampler<float>
    {
        public void Execute(double xStart, double xStep, IList<float> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var pointRange = resamplingParams.PointRange;
            var viewportWidth = resamplingParams.ViewportWidth;
            var visibleRangeWidth = resamplingParams.VisibleRange.AsDoubleRange();

            // The range ends come from the uniform spacing, not from stored x values.
            var xMin = xStart + pointRange.Min * xStep;
            var xMax = xStart + pointRange.Max * xStep;

            var isBinning = resamplingParams.ResamplingMode != ResamplingMode.None;

            var pointsCountToResample = pointRange.Diff + 1;

            if (isBinning)
            {
                // The threshold doubles with each step of precision: 0 gives 4 points per pixel, 1
                // gives 8.
                var preferredMaxNumberOfPoints = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                var visiblePointsCount = ((xMin - visibleRangeWidth.Min)) * viewportWidth / visibleRangeWidth.Diff;
                var xOffset = visiblePointsCount - ((int)visiblePointsCount);

                // Example: a visible range of 0..50 over 100 pixels, with xMin 5 and xMax 30,
                // gives position 10 and offset 0, so the span is ceil(60) - 10 + 1 = 51 pixels.
                viewportWidth = (int)Math.Ceiling((xMax - visibleRangeWidth.Min) * viewportWidth / visibleRangeWidth.Diff - xOffset) - ((int)visiblePointsCount) + 1;

                // With 1000 points over 51 pixels (about 19.6 per pixel) at precision 1, binning
                // stays on and 102 output points are reserved.
                isBinning = (double)pointsCountToResample / viewportWidth > preferredMaxNumberOfPoints;
                if (isBinning)
                {
                    pointsCountToResample = viewportWidth * 2;
                }
            }

            // A null series is replaced by a new one that shares the input's x spacing; an
            // existing series is reused and resized.
            if (pointSeries == null)
            {
                pointSeries = new UniformXyPointSeries(xStart, xStep, pointsCountToResample);
            }
            else
            {
                pointSeries.Count = 0;
            }

            pointSeries.Count = pointsCountToResample;

            pointSeries.XRange = new DoubleRange(xMin, xMax);

            pointSeries.OriginalYType = typeof(float);
            // xStep is a double, so the recorded x type is double even though y is float.
            pointSeries.OriginalXType = xStep.GetType();
            var column = ConvertToUncheckedList(yColumn);

            if (!isBinning)
            {
                ExecuteNoResampling(
                    column.Items,
                    pointSeries,
                    pointRange);
                return;
            }

            // Both bounds must be boxed floats. A bound boxed as double, even one in range, does
            // not match and sends the call to the metadata-only routine.
            if (resamplingParams.YMin is float yMin && resamplingParams.YMax is float yMax)
            {
                ExecuteResampleFiniteOnly(
                    xStart,
                    xStep,
                    column.Items,
                    yMin,
                    yMax,
                    pointSeries,
                    pointRange,
                    viewportWidth);
                return;
            }

            ExecuteResampleMetadataOnly(
                xStart,
                xStep,
                column.Items,
                pointSeries,
                pointRange,
                viewportWidth);
        }

        /// <summary>
        /// The values stay float here and are widened to double only when WriteFirstAndLast stores
        /// them.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct ResultBufferSingle
        {
            public int FirstIndex;
            public int LastIndex;
            public float FirstValue;
            public float LastValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct ResultBufferSingleMirror
        {
            public int FirstIndex;
            public int LastIndex;
            public float FirstValue;
            public float LastValue;
        }

        #region Unsafe Code

        /// <summary>
        /// The extreme with the lower index is written first, so the output stays sorted by index;
        /// equal indices keep the first-then-last order.
        /// </summary>
        private unsafe static void WriteFirstAndLast(int* pIndexes, double* pValues, ref ResultBufferSingle buffer)
        {
            if (buffer.FirstIndex > buffer.LastIndex)
            {
                pIndexes[0] = buffer.LastIndex;
                pValues[0] = buffer.LastValue;
                pIndexes[1] = buffer.FirstIndex;
                pValues[1] = buffer.FirstValue;
                return;
            }

            pIndexes[0] = buffer.FirstIndex;
            pValues[0] = buffer.FirstValue;
            pIndexes[1] = buffer.LastIndex;
            pValues[1] = buffer.LastValue;
        }

        /// <summary>
        /// Follows the same index ordering as the ResultBufferSingle overload.
        /// </summary>
        private unsafe static void WriteFirstAndLast(int* pIndexes, double* pValues, ref ResultBufferSingleMirror buffer)
        {
            if (buffer.FirstIndex > buffer.LastIndex)
            {
                pIndexes[0] = buffer.LastIndex;
                pValues[0] = buffer.LastValue;
                pIndexes[1] = buffer.FirstIndex;
                pValues[1] = buffer.FirstValue;
                return;
            }

            pIndexes[0] = buffer.FirstIndex;
            pValues[0] = buffer.FirstValue;
            pIndexes[1] = buffer.LastIndex;
            pValues[1] = buffer.LastValue;
        }

        #endregion
    }
}
