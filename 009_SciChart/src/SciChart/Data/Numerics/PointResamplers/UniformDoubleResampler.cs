/*
 * Turns a uniformly spaced double y column, where x is xStart + index * xStep, into a point series
 * ready for drawing. Execute first works out how many pixels the selected index range covers. It
 * keeps binning only when more than 4 * 2^ResamplingPrecision points would fall on each pixel, and
 * in that case sizes the output to two points per pixel. It then runs one of three routines: a
 * plain copy, a finite-only pass when both y bounds are supplied as doubles, or a metadata-only
 * pass. The WriteFirstAndLast overloads store a bucket's two extreme points in index order, so
 * output indices never go backwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Provides optimized binning/resampling implementation for Uniform series where the y values are doubles. <remarks>Use when you have Uniform X values (i.e., when the interval between X values is constant)
    /// and when your y type is <see cref="double"/> and you require high performance.</remarks>
    /// </summary>
    public partial class UniformDoubleResampler : PointResamplerBase, IUniformPointResampler<double>
    {
        public void Execute(double xStart, double xStep, IList<double> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var pointRange = resamplingParams.PointRange;
            var viewportWidth = resamplingParams.ViewportWidth;
            var visibleRangeWidth = resamplingParams.VisibleRange.AsDoubleRange();

            // x is not stored per point; the range ends follow from the uniform spacing. For
            // example, xStart 100, xStep 0.5 and indices 4..10 give 102..105.
            var xMin = xStart + pointRange.Min * xStep;
            var xMax = xStart + pointRange.Max * xStep;

            var isBinning = resamplingParams.ResamplingMode != ResamplingMode.None;

            // The index range is inclusive, so 4..10 is 7 points.
            var pointsCountToResample = pointRange.Diff + 1;

            if (isBinning)
            {
                // A ResamplingPrecision of 1 sets the threshold at 8 points per pixel, and 2 sets
                // it at 16.
                var preferredMaxNumberOfPoints = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                // This is the pixel position of xMin within the visible range. Its fractional part
                // is kept so that the pixel count below is measured from the start of xMin's
                // pixel.
                var visiblePointsCount = ((xMin - visibleRangeWidth.Min)) * viewportWidth / visibleRangeWidth.Diff;
                var xOffset = visiblePointsCount - ((int)visiblePointsCount);

                // The viewport width is replaced by the number of pixels the data range actually
                // spans. Example: a visible range of 0..100 over 200 pixels, with xMin 10.25 and
                // xMax 60, gives position 20.5 and offset 0.5, so the span is ceil(120 - 0.5) - 20
                // + 1 = 101 pixels.
                viewportWidth = (int)Math.Ceiling((xMax - visibleRangeWidth.Min) * viewportWidth / visibleRangeWidth.Diff - xOffset) - ((int)visiblePointsCount) + 1;

                // With 2000 points over those 101 pixels (about 19.8 per pixel) and a threshold of
                // 8, binning stays on and the output is sized to 202 points. Below the threshold,
                // every point is copied.
                isBinning = (double)pointsCountToResample / viewportWidth > preferredMaxNumberOfPoints;
                if (isBinning)
                {
                    pointsCountToResample = viewportWidth * 2;
                }
            }

            // A null series is replaced by a new one whose x spacing matches the input; an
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

            pointSeries.OriginalYType = typeof(double);
            // xStep is a double, so the recorded x type is always double.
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

            // The finite-only routine runs only when both bounds are boxed doubles; a null or
            // differently typed bound leads to the metadata-only routine.
            if (resamplingParams.YMin is double yMin && resamplingParams.YMax is double yMax)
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

        #region Unsafe Code

        private unsafe static void WriteFirstAndLast(int* pIndexes, double* pValues, ref ResultBufferDouble buffer)
        {
            // A bucket's extremes can be found in either order. Swapping them puts the lower index
            // first, so the two output slots stay sorted by index. Equal indices keep the
            // first-then-last order.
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
        /// Follows the same ordering rule as the ResultBufferDouble overload.
        /// </summary>
        private unsafe static void WriteFirstAndLast(int* pIndexes, double* pValues, ref ResultBufferDoubleMirror buffer)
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
        /// LayoutKind.Auto lets the runtime order the fields freely, so no code should rely on
        /// their memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct ResultBufferDouble
        {
            public int FirstIndex;
            public int LastIndex;
            public double FirstValue;
            public double LastValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct ResultBufferDoubleMirror
        {
            public int FirstIndex;
            public int LastIndex;
            public double FirstValue;
            public double LastValue;
        }

        #endregion
    }
}
