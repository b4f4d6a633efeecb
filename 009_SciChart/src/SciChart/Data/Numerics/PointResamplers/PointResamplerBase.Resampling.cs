using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// The resampling routines the resamplers of <see cref="PointResamplerFactory"/> share: copying,
    /// MinMax and MinOrMax over index buckets, Max, Min and Mid over index groups, and MinMax over
    /// pixel columns of X for unevenly spaced data. The nested resamplers call them under their own
    /// names (PointResamplerBase.Forwarders.cs). Values of any element type are read as doubles,
    /// DateTime and TimeSpan as ticks.
    /// </summary>
    public abstract partial class PointResamplerBase<TX, TY>
    {
        /// <summary>
        /// Copies every point of pointRange; category data takes the index as X.
        /// </summary>
        protected void CopyPoints<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, bool isCategoryData, IPointSeries pointSeries)
        {
            pointSeries.Capacity = pointRange.Max - pointRange.Min + 1;
            for (int i = pointRange.Min; i <= pointRange.Max; i++)
            {
                AddPoint(xValues, i, ToDouble(yValues[i]), isCategoryData, pointSeries);
            }
        }

        /// <summary>
        /// Splits pointRange into viewportWidth buckets of consecutive indexes, trailing points
        /// included. MinMax emits each bucket's min and max in index order (one point where they
        /// coincide). MinOrMax (minOrMax true) emits one point a bucket: the extreme further from the
        /// point emitted before it, so both peaks and troughs show.
        /// </summary>
        protected void ResampleMinMax<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries, bool minOrMax)
        {
            int first = pointRange.Min;
            int count = pointRange.Max - first + 1;
            int bucketCount = Math.Max(1, Math.Min(viewportWidth, count));
            pointSeries.Capacity = minOrMax ? bucketCount : 2 * bucketCount;

            double lastY = double.NaN;
            for (int bucket = 0; bucket < bucketCount; bucket++)
            {
                int start = first + (int)((long)count * bucket / bucketCount);
                int end = first + (int)((long)count * (bucket + 1) / bucketCount);
                double min, max;
                int minIndex, maxIndex;
                FindYExtremes(yValues, start, end, out min, out max, out minIndex, out maxIndex);

                if (minOrMax)
                {
                    bool useMax = double.IsNaN(lastY) || Math.Abs(max - lastY) >= Math.Abs(min - lastY);
                    lastY = useMax ? max : min;
                    AddPoint(xValues, useMax ? maxIndex : minIndex, lastY, isCategoryData, pointSeries);
                }
                else
                {
                    AddExtremes(xValues, minIndex, min, maxIndex, max, isCategoryData, pointSeries);
                }
            }
        }

        protected void ResampleMax<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
        {
            ResampleGroups(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries, ResamplingMode.Max);
        }

        protected void ResampleMin<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
        {
            ResampleGroups(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries, ResamplingMode.Min);
        }

        protected void ResampleMid<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
        {
            ResampleGroups(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries, ResamplingMode.Mid);
        }

        /// <summary>
        /// The uneven-spacing entry for resamplers without their own: X limits from the data, or
        /// from the visible range unless it is an <see cref="IndexRange"/>.
        /// </summary>
        protected void ResampleWithUnevenSpacing<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
        {
            double minX = ToDouble(xValues[pointRange.Min]);
            double maxX = ToDouble(xValues[pointRange.Max]);
            if (visibleRange != null && !(visibleRange is IndexRange))
            {
                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            pointSeries.Capacity = viewportWidth * 2 + 1;
            ResampleMinMaxWithUnevenSpacing(xValues, yValues, pointSeries, pointRange.Min, pointRange.Max, minX, maxX, viewportWidth, isCategoryData);
        }

        /// <summary>
        /// Buckets the points from minIndex to maxIndex (both inclusive) by the pixel column their X
        /// falls in, viewportWidth columns spanning minX to maxX, and emits each run's min and max in
        /// index order. A run ends at its column's end or where Y changes between NaN and a number; a
        /// NaN run emits its first point, so the gap stays.
        /// </summary>
        protected void ResampleMinMaxWithUnevenSpacing<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IPointSeries pointSeries, int minIndex, int maxIndex, double minX, double maxX, int viewportWidth, bool isCategoryData)
        {
            double columnWidth = (maxX - minX) / Math.Max(1, viewportWidth);
            int i = minIndex;
            while (i <= maxIndex)
            {
                double columnEnd = columnWidth > 0
                    ? minX + (Math.Floor((ToDouble(xValues[i]) - minX) / columnWidth) + 1) * columnWidth
                    : double.PositiveInfinity;
                double min = ToDouble(yValues[i]), max = min;
                int runMin = i, runMax = i;
                bool isNaN = double.IsNaN(min);

                for (i++; i <= maxIndex && ToDouble(xValues[i]) < columnEnd; i++)
                {
                    double y = ToDouble(yValues[i]);
                    if (double.IsNaN(y) != isNaN)
                    {
                        break;
                    }

                    if (y < min)
                    {
                        min = y;
                        runMin = i;
                    }

                    if (y > max)
                    {
                        max = y;
                        runMax = i;
                    }
                }

                AddExtremes(xValues, runMin, min, runMax, max, isCategoryData, pointSeries);
            }
        }

        protected delegate void GroupResampler(IList<TX> xValues, IList<TY> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries);

        protected delegate void UnevenResampler(IList<TX> xValues, IList<TY> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries);

        /// <summary>
        /// The mode switch of Execute, as the resamplers run it: ranges too small to thin are copied,
        /// Auto picks a mode from the data. A resampler passes the Max, Min, Mid and uneven-spacing
        /// routines it has of its own; the shared ones stand in for the others.
        /// </summary>
        protected void ResampleByMode(IList<TX> xValues, IList<TY> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries,
            GroupResampler max = null, GroupResampler min = null, GroupResampler mid = null, UnevenResampler uneven = null)
        {
            var pointRange = resamplingParams.PointRange;
            var viewportWidth = resamplingParams.ViewportWidth;
            var isCategoryData = resamplingParams.IsCategoryData;
            pointSeries.Clear(false);

            if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
            {
                CopyPoints(xValues, yValues, pointRange, isCategoryData, pointSeries);
                return;
            }

            if (resamplingMode == ResamplingMode.Auto)
            {
                resamplingMode = isCategoryData ? ResamplingMode.MinMax
                    : !resamplingParams.IsSortedData ? ResamplingMode.None
                    : resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax
                    : ResamplingMode.MinMaxWithUnevenSpacing;
            }

            switch (resamplingMode)
            {
                case ResamplingMode.MinMax:
                case ResamplingMode.MinOrMax:
                    ResampleMinMax(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries, resamplingMode == ResamplingMode.MinOrMax);
                    break;
                case ResamplingMode.MinMaxWithUnevenSpacing:
                    (uneven ?? ResampleWithUnevenSpacing)(xValues, yValues, pointRange, viewportWidth, isCategoryData, resamplingParams.VisibleRange, pointSeries);
                    break;
                case ResamplingMode.Max:
                    (max ?? ResampleMax)(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries);
                    break;
                case ResamplingMode.Min:
                    (min ?? ResampleMin)(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries);
                    break;
                case ResamplingMode.Mid:
                    (mid ?? ResampleMid)(xValues, yValues, pointRange, viewportWidth, isCategoryData, pointSeries);
                    break;
                case ResamplingMode.None:
                    CopyPoints(xValues, yValues, pointRange, false, pointSeries);
                    break;
            }
        }

        /// <summary>
        /// Groups of pointRange's length / (2 * viewportWidth) consecutive points, one output point
        /// per full group (a trailing partial group is dropped), at the X of the group's last point:
        /// Max and Min keep the index and value of the group's extreme, Mid the midpoint of both
        /// extremes at the last index.
        /// </summary>
        private void ResampleGroups<TXv, TYv>(IList<TXv> xValues, IList<TYv> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries, ResamplingMode mode)
        {
            int count = pointRange.Max - pointRange.Min + 1;
            int groupSize = Math.Max(1, count / (2 * viewportWidth));
            pointSeries.Capacity = count / groupSize;

            for (int start = pointRange.Min; start + groupSize - 1 <= pointRange.Max; start += groupSize)
            {
                int last = start + groupSize - 1;
                double min, max;
                int minIndex, maxIndex;
                FindYExtremes(yValues, start, last + 1, out min, out max, out minIndex, out maxIndex);

                int index = mode == ResamplingMode.Max ? maxIndex : mode == ResamplingMode.Min ? minIndex : last;
                double y = mode == ResamplingMode.Max ? max : mode == ResamplingMode.Min ? min : 0.5 * (min + max);
                double x = isCategoryData ? last : ToDouble(xValues[last]);
                PointSeriesExtensions.AddPoint(pointSeries, index, x, y);
            }
        }

        private static void AddExtremes<TXv>(IList<TXv> xValues, int minIndex, double min, int maxIndex, double max, bool isCategoryData, IPointSeries pointSeries)
        {
            if (maxIndex < minIndex)
            {
                AddPoint(xValues, maxIndex, max, isCategoryData, pointSeries);
            }

            AddPoint(xValues, minIndex, min, isCategoryData, pointSeries);
            if (maxIndex > minIndex)
            {
                AddPoint(xValues, maxIndex, max, isCategoryData, pointSeries);
            }
        }

        private static void AddPoint<TXv>(IList<TXv> xValues, int index, double y, bool isCategoryData, IPointSeries pointSeries)
        {
            PointSeriesExtensions.AddPoint(pointSeries, index, isCategoryData ? index : ToDouble(xValues[index]), y);
        }
    }
}
