/*
 * Prepares a uniformly spaced int series for drawing, where each X is xStart + index * xStep.
 * Execute works out how many pixel columns the requested index range covers. If a resampling mode
 * is set and there are more than 4·2^precision values per column, it sizes the output at two
 * points per column and passes the work to AlignResamplingResult. Otherwise it sizes the output to
 * the full range and passes the work to SimpleResample. Before either call it sets up the given
 * point series, or a new UniformXyPointSeries, with the count, X range and type information.
 * WriteOrderedEndpoints takes the index/value pair held in a bounds struct and writes it out in
 * ascending index order.
 */
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SciChart.Data.Numerics.PointResamplers
{
    public unsafe partial class UniformInt32Resampler : PointResamplerBase, IUniformPointResampler<int>
    {
        public void Execute(double xStart, double xStep, IList<int> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var shouldCalculateMinimaAndMaxima = resamplingParams.ResamplingMode != ResamplingMode.None;
            var pointRange = resamplingParams.PointRange;
            var viewportWidth = resamplingParams.ViewportWidth;
            var visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // These are the X values of the first and last requested points. For example, xStart
            // 0, xStep 0.5 and PointRange 20..100 give xMin 10 and xMax 50.
            var xMin = xStart + pointRange.Min * xStep;
            var xMax = xStart + pointRange.Max * xStep;

            var shouldAlignResamplingResult = shouldCalculateMinimaAndMaxima;
            var newCount = pointRange.Diff + 1;

            if (shouldAlignResamplingResult)
            {
                // The threshold grows by powers of two, so precision 0 gives 4 and precision 2
                // gives 16 values per pixel.
                var valuesPerPixel = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                // This is the pixel position of the first point. Its fractional part is subtracted
                // from the last point's position, so the column count is measured from the start
                // of a whole pixel.
                var xFirst = (xMin - visibleRange.Min) * viewportWidth / visibleRange.Diff;
                var xFirstDelta = xFirst - (int)xFirst;
                // Here viewportWidth becomes the number of pixel columns the points span. With the
                // example above, a visible range of 0..100 and a width of 200 give xFirst 20 and
                // delta 0, and ceil(100) - 20 + 1 gives 81.
                viewportWidth = (int)Math.Ceiling((xMax - visibleRange.Min) * viewportWidth / visibleRange.Diff - xFirstDelta) - (int)xFirst + 1;

                // Continuing the example, a range of 0..1000 holds 1001 points, and 1001 / 81 ≈
                // 12.4 is above 4. That turns on alignment, and newCount becomes 162, two slots
                // per column.
                shouldAlignResamplingResult = (double)newCount / viewportWidth > valuesPerPixel;
                if (shouldAlignResamplingResult)
                {
                    newCount = viewportWidth * 2;
                }
            }

            if (pointSeries == null)
            {
                pointSeries = new UniformXyPointSeries(xStart, xStep, newCount);
            }
            else
            {
                pointSeries.Count = 0;
            }

            pointSeries.Count = newCount;

            pointSeries.XRange = new DoubleRange(xMin, xMax);
            pointSeries.OriginalYType = typeof(int);
            // This is always typeof(double), because xStep is declared double.
            pointSeries.OriginalXType = xStep.GetType();

            UncheckedList<int> uncheckedList = ConvertToUncheckedList(yColumn);

            if (shouldAlignResamplingResult)
            {
                // The bounded overload is used only when both YMin and YMax are boxed ints. A null
                // or any other type falls through to the overload without bounds.
                if (resamplingParams.YMin is int yMin1 && resamplingParams.YMax is int yMax1)
                {
                    AlignResamplingResult(xStart, xStep, uncheckedList.Items, yMin1, yMax1, pointSeries, pointRange, viewportWidth);
                }
                else
                {
                    AlignResamplingResult(xStart, xStep, uncheckedList.Items, pointSeries, pointRange, viewportWidth);
                }
            }
            else
            {
                SimpleResample(uncheckedList.Items, pointSeries, pointRange);
            }
        }

        /// <summary>
        /// The pair is emitted with the lower index first, swapping start and end when StartIndex
        /// is greater. With equal indexes the start entry goes first. The int values are widened to
        /// double.
        /// </summary>
        private static void WriteOrderedEndpoints(int* indexes, double* values, ref Int32ResampleBounds bounds)
        {
            if (bounds.StartIndex > bounds.EndIndex)
            {
                indexes[0] = bounds.EndIndex;
                values[0] = bounds.EndValue;
                indexes[1] = bounds.StartIndex;
                values[1] = bounds.StartValue;
            }
            else
            {
                indexes[0] = bounds.StartIndex;
                values[0] = bounds.StartValue;
                indexes[1] = bounds.EndIndex;
                values[1] = bounds.EndValue;
            }
        }

        private static void WriteOrderedEndpoints(int* indexes, double* values, ref Int32DoubleResampleBounds bounds)
        {
            if (bounds.StartIndex > bounds.EndIndex)
            {
                indexes[0] = bounds.EndIndex;
                values[0] = bounds.EndValue;
                indexes[1] = bounds.StartIndex;
                values[1] = bounds.StartValue;
            }
            else
            {
                indexes[0] = bounds.StartIndex;
                values[0] = bounds.StartValue;
                indexes[1] = bounds.EndIndex;
                values[1] = bounds.EndValue;
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order these fields. The struct holds the index and
        /// value at each end of a span.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct Int32ResampleBounds
        {
            public int StartIndex;
            public int EndIndex;
            public int StartValue;
            public int EndValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct Int32DoubleResampleBounds
        {
            public int StartIndex;
            public int EndIndex;
            public int StartValue;
            public int EndValue;
        }
    }
}
