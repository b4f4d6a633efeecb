/*
 * Prepares a uniformly spaced long series for drawing, where each X is xStart + index * xStep.
 * Execute converts the requested index range into a count of pixel columns. When a resampling mode
 * is set and the points outnumber the columns by more than 4·2^precision, it sizes the output at
 * two points per column and calls AlignResamplingResult. Otherwise it keeps every point and calls
 * SimpleResample. The output goes into the supplied series or a new UniformXyPointSeries.
 * WriteOrderedEndpoints writes a stored start/end index/value pair out in ascending index order.
 */
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SciChart.Data.Numerics.PointResamplers
{
    public unsafe partial class UniformInt64Resampler : PointResamplerBase, IUniformPointResampler<long>
    {
        public void Execute(double xStart, double xStep, IList<long> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var shouldCalculateMinimaAndMaxima = resamplingParams.ResamplingMode != ResamplingMode.None;
            var pointRange = resamplingParams.PointRange;
            var viewportWidth = resamplingParams.ViewportWidth;
            var visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // These are the X values of the first and last requested points. For example, xStart
            // 100 and xStep 2 with PointRange 0..500 give xMin 100 and xMax 1100.
            var xMin = xStart + pointRange.Min * xStep;
            var xMax = xStart + pointRange.Max * xStep;

            var shouldAlignResamplingResult = shouldCalculateMinimaAndMaxima;
            var newCount = pointRange.Diff + 1;

            if (shouldAlignResamplingResult)
            {
                // The per-pixel limit doubles with each precision step, so precision 1 gives 8.
                var valuesPerPixel = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                // Subtracting xFirst's fractional part from the last position counts columns from
                // a whole-pixel start.
                var xFirst = (xMin - visibleRange.Min) * viewportWidth / visibleRange.Diff;
                var xFirstDelta = xFirst - (int)xFirst;
                // In the example above, a visible range of 100..1100 and a width of 100 give
                // xFirst 0, then ceil(100) - 0 + 1 gives 101 columns.
                viewportWidth = (int)Math.Ceiling((xMax - visibleRange.Min) * viewportWidth / visibleRange.Diff - xFirstDelta) - (int)xFirst + 1;

                // In the example, 501 / 101 ≈ 4.96. This aligns at precision 0 (limit 4) and sets
                // newCount to 202, but not at precision 1 (limit 8).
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
            pointSeries.OriginalYType = typeof(long);
            // This is always typeof(double), because xStep is a double.
            pointSeries.OriginalXType = xStep.GetType();

            UncheckedList<long> uncheckedList = ConvertToUncheckedList(yColumn);

            if (shouldAlignResamplingResult)
            {
                // Both YMin and YMax must be boxed longs to use the bounded overload. Otherwise
                // the unbounded one runs.
                if (resamplingParams.YMin is long yMin1 && resamplingParams.YMax is long yMax1)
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
        /// The pair is written with the smaller index first, swapping when StartIndex exceeds
        /// EndIndex. Each long value is converted to double.
        /// </summary>
        private static void WriteOrderedEndpoints(int* indexes, double* values, ref Int64ResampleBounds bounds)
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
        /// This is the same ordering for the window struct. Equal indexes keep start before end.
        /// </summary>
        private static void WriteOrderedEndpoints(int* indexes, double* values, ref Int64ResampleWindow window)
        {
            if (window.StartIndex > window.EndIndex)
            {
                indexes[0] = window.EndIndex;
                values[0] = window.EndValue;
                indexes[1] = window.StartIndex;
                values[1] = window.StartValue;
            }
            else
            {
                indexes[0] = window.StartIndex;
                values[0] = window.StartValue;
                indexes[1] = window.EndIndex;
                values[1] = window.EndValue;
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime arrange these fields. The values are long and the
        /// indexes are int.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct Int64ResampleBounds
        {
            public int StartIndex;
            public int EndIndex;
            public long StartValue;
            public long EndValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct Int64ResampleWindow
        {
            public int StartIndex;
            public int EndIndex;
            public long StartValue;
            public long EndValue;
        }
    }
}
