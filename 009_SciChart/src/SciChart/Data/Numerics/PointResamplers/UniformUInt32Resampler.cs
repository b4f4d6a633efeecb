/*
 * Prepares a uniformly spaced uint series for drawing, where each X is xStart + index * xStep.
 * Execute measures how many pixel columns the requested index range covers. When a resampling mode
 * is set and there are more than 4·2^precision values per column, the output is sized at two
 * points per column and filled by AlignResamplingResult. Otherwise the output holds the whole
 * range and is filled by SimpleResample. The target is the given series, reused, or a new
 * UniformXyPointSeries. WriteOrderedEndpoints emits a start/end index/value pair in ascending
 * index order.
 */
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SciChart.Data.Numerics.PointResamplers
{
    public unsafe partial class UniformUInt32Resampler : PointResamplerBase, IUniformPointResampler<uint>
    {
        public void Execute(double xStart, double xStep, IList<uint> yColumn, IPointSeries pointSeries, ResamplingParams resamplingParams)
        {
            var shouldCalculateMinimaAndMaxima = resamplingParams.ResamplingMode != ResamplingMode.None;
            var pointRange = resamplingParams.PointRange;
            var viewportWidth = resamplingParams.ViewportWidth;
            var visibleRange = resamplingParams.VisibleRange.AsDoubleRange();

            // These are the X values of the first and last requested points. For example, xStart
            // 0, xStep 1 and PointRange 0..9999 give xMin 0 and xMax 9999.
            var xMin = xStart + pointRange.Min * xStep;
            var xMax = xStart + pointRange.Max * xStep;

            var shouldAlignResamplingResult = shouldCalculateMinimaAndMaxima;
            // This is inclusive, so a range of 0..9999 is 10000 points. It stays the output size
            // when no resampling mode is set.
            var newCount = pointRange.Diff + 1;

            if (shouldAlignResamplingResult)
            {
                // Precision p raises the limit to 4 * 2^p values per pixel column.
                var valuesPerPixel = 4 * (int)Math.Pow(2, resamplingParams.ResamplingPrecision);

                var xFirst = (xMin - visibleRange.Min) * viewportWidth / visibleRange.Diff;
                var xFirstDelta = xFirst - (int)xFirst;
                // With the example and a visible range of 0..9999 drawn 500 wide, xFirst is 0 and
                // the result is ceil(500) - 0 + 1 = 501 columns.
                viewportWidth = (int)Math.Ceiling((xMax - visibleRange.Min) * viewportWidth / visibleRange.Diff - xFirstDelta) - (int)xFirst + 1;

                // In the example, 10000 / 501 ≈ 20 exceeds 4, so newCount becomes 1002, two per
                // column.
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
            pointSeries.OriginalYType = typeof(uint);
            // This is always typeof(double), because xStep is a double.
            pointSeries.OriginalXType = xStep.GetType();

            UncheckedList<uint> uncheckedList = ConvertToUncheckedList(yColumn);

            if (shouldAlignResamplingResult)
            {
                // The bounded call needs both limits boxed as uint. A null or any other boxed type
                // uses the plain overload.
                if (resamplingParams.YMin is uint yMin1 && resamplingParams.YMax is uint yMax1)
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
        /// The lower index is written first, and start and end swap when StartIndex is greater. The
        /// uint values are converted to double.
        /// </summary>
        private static void WriteOrderedEndpoints(int* indexes, double* values, ref UInt32ResampleBounds bounds)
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
        /// This follows the same ordering rule for the window struct. On equal indexes the start
        /// entry comes first.
        /// </summary>
        private static void WriteOrderedEndpoints(int* indexes, double* values, ref UInt32ResampleWindow window)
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
        /// LayoutKind.Auto leaves field order to the runtime. The struct holds the index and uint
        /// value of a span's start and end.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct UInt32ResampleBounds
        {
            public int StartIndex;
            public int EndIndex;
            public uint StartValue;
            public uint EndValue;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct UInt32ResampleWindow
        {
            public int StartIndex;
            public int EndIndex;
            public uint StartValue;
            public uint EndValue;
        }
    }
}
