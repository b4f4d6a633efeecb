/*
 * Reduces byte-X charts with short or ushort Y to roughly two points per pixel column of the
 * viewport, writing the result into the given point series. Each Execute clears the output series
 * first. It then copies points unchanged when resampling is not needed. Otherwise it resolves Auto
 * to a concrete mode from the data's category, sorted and spacing flags, and dispatches to one
 * strategy method. The Max, Min and Mid strategies walk the index range in fixed-size buckets and
 * emit one point per full bucket. The uneven-spacing path works out X bounds first and sizes the
 * series before filling it.
 */
using System.Collections.Generic;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Core.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// The base <see cref="IPointResamplerFactory"/> interface that allows retrieval of an <see cref="IPointResampler"/> implementation suitable for your
    /// data. This is resolved by calling the <see cref="IPointResamplerFactory.GetPointResampler"/> method
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ByteShortResampler : PointResamplerBase<byte, short>

        {
            public sealed override void Execute(IList<byte> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // Clearing first means the series holds only this call's points, whichever branch
                // runs below.
                pointSeries.Clear(false);
                
                // When no resampling is needed, every point in the range is copied, and the
                // category flag is passed through so category X can follow the index.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                    ResamplerDefaultNone(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                else
                {
                    // Auto picks a mode from the data's shape. Category data, and sorted evenly
                    // spaced data, use MinMax. Sorted unevenly spaced data uses the X-aware
                    // variant. Unsorted data falls back to None.
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        if (resamplingParams.IsCategoryData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (!resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.None;
                        else if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }

                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            ResamplerDefaultWithMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleUnevenSpacing(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            // MinOrMax shares the MinMax routine and differs only by the final
                            // true argument.
                            ResamplerDefaultWithMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            // This passes false for category data, unlike the early copy above, so
                            // X comes from the stored values here.
                            ResamplerDefaultNone(xValues, yValues, indexRange, false, pointSeries);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Resapler for data with max strategy
            /// </summary>
            private void ResampleMax(IList<byte> xValues, IList<short> yValues, IndexRange dataRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = double.MinValue;
                // Two buckets per pixel column. For example, 1003 points with viewportWidth 100
                // give bucketCount 200, pointsPerBucket 5 by integer division, and capacity 200.
                var bucketCount = 2 * viewportWidth;
                var pointCount = dataRange.Max - dataRange.Min + 1;
                var pointsPerBucket = pointCount / bucketCount;
                var resampledCount = pointCount / pointsPerBucket;
                pointSeries.Capacity = resampledCount;

                // Every bucket's first Y is at or above double.MinValue, so -1 is replaced before
                // any point is added.
                var maxIndex = -1;
                var count = 0;
                short[] yArray = yValues.ToUncheckedList();
                for (var i = dataRange.Min; i <= dataRange.Max; i++)
                {
                    var yv = (double)yArray[i];

                    // With <=, a tie moves maxIndex forward, so the reported index is the last one
                    // holding the maximum.
                    if (max <= yv)
                    {
                        max = yv;
                        maxIndex = i;
                    }

                    // A point is emitted only when a bucket fills. In the 1003-point example the
                    // last 3 points form no full bucket and add nothing.
                    if (++count >= pointsPerBucket)
                    {
                        // X is taken at the bucket's last index i, while the point's index is
                        // maxIndex, so the two can refer to different samples.
                        var x = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, max);
                        max = double.MinValue;
                        // maxIndex is not reset here, because the next bucket's first Y always
                        // replaces it.
                        count = 0;
                    }
                }
            }

            /// <summary>
            /// Resampler for data with min strategy
            /// </summary>
            private void ResampleMin(IList<byte> xValues, IList<short> yValues, IndexRange dataRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = double.MaxValue;
                // Same bucket arithmetic as ResampleMax. For example, 2400 points with
                // viewportWidth 300 give 600 buckets of 4 points each.
                var bucketCount = 2 * viewportWidth;
                var pointCount = dataRange.Max - dataRange.Min + 1;
                var pointsPerBucket = pointCount / bucketCount;
                var resampledCount = pointCount / pointsPerBucket;
                pointSeries.Capacity = resampledCount;

                var minIndex = -1;
                var count = 0;
                short[] yArray = yValues.ToUncheckedList();
                for (var i = dataRange.Min; i <= dataRange.Max; i++)
                {
                    var yv = (double)yArray[i];

                    // With >=, equal minima move minIndex to the latest index in the bucket.
                    if (min >= yv)
                    {
                        min = yv;
                        minIndex = i;
                    }

                    if (++count >= pointsPerBucket)
                    {
                        // As in ResampleMax, X comes from the bucket's last index, not from
                        // minIndex.
                        var x = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, min);
                        min = double.MaxValue;
                        count = 0;
                    }
                }
            }

            /// <summary>
            /// Resampler for data with mid strategy
            /// </summary>
            private void ResampleMid(IList<byte> xValues, IList<short> yValues, IndexRange dataRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = double.MaxValue;
                var max = double.MinValue;
                var bucketCount = 2 * viewportWidth;
                var pointCount = dataRange.Max - dataRange.Min + 1;
                var pointsPerBucket = pointCount / bucketCount;
                var resampledCount = pointCount / pointsPerBucket;
                pointSeries.Capacity = resampledCount;

                var count = 0;
                short[] yArray = yValues.ToUncheckedList();
                for (var i = dataRange.Min; i <= dataRange.Max; i++)
                {
                    var yv = (double)yArray[i];

                    // Both extremes are tracked per bucket, so the emitted Y is their midpoint.
                    // For example, a bucket with values -20, 5 and 40 gives 0.5 * (40 + -20) = 10.
                    min = min < yv ? min : yv;
                    max = max > yv ? max : yv;

                    if (++count >= pointsPerBucket)
                    {
                        // Here the point's index and X both come from i, the bucket's last index.
                        PointSeriesExtensions.AddPoint(pointSeries, i, isCategoryData ? i : ByteToDouble(xValues[i]), 0.5 * (max + min));
                        min = double.MaxValue;
                        max = double.MinValue;
                        count = 0;
                    }
                }
            }

            /// <summary>
            /// Resampler for min/max data where the X axis has gaps in it
            /// </summary>
            private IPointSeries ResampleUnevenSpacing(IList<byte> xValues, IList<short> yValues, IndexRange dataRange, int viewportWidth,
                bool isCategoryData, IRange rangeOfData, IPointSeries pointSeries)
            {
                double dataRangeMin;
                double dataRangeMax;

                // The X bounds come either from the ends of the index range or from a non-index
                // visible range.
                GetVisibleXRange(xValues, dataRange, rangeOfData, out dataRangeMin, out dataRangeMax);

                var minIndex = dataRange.Min;
                var maxIndex = dataRange.Max;

                // One minimum and one maximum per pixel column plus one more point. For example, a
                // width of 400 gives a capacity of 801.
                var capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;
                {
                    // The bucketing work happens in Add, which receives the index range, the X
                    // bounds and the width.
                    Add(xValues, yValues, pointSeries, minIndex, maxIndex, dataRangeMin, dataRangeMax, viewportWidth,
                        isCategoryData);
                }

                return pointSeries;
            }

            /// <summary>
            /// Helper method to get the range of the X data, taking into account the visible range when one is given
            /// </summary>
            private void GetVisibleXRange(IList<byte> xValues, IndexRange dataRange, IRange rangeOfData, out double dataRangeMin, out double dataRangeMax)
            {
                var xDataMin = ByteToDouble(xValues[dataRange.Min]);
                var dataMax = ByteToDouble(xValues[dataRange.Max]);

                // An IndexRange visible range holds indices rather than X values, so it is
                // ignored, and so is a null range. In both cases the bounds are the first and last
                // X of the range.
                if (rangeOfData == null || rangeOfData is IndexRange)
                {
                    dataRangeMin = xDataMin;
                    dataRangeMax = dataMax;
                }
                else
                {
                    dataRangeMin = rangeOfData.Min.ToDouble();
                    dataRangeMax = rangeOfData.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans consecutive points up to the given X limit, tracking the Y min and max and their indices.
            /// Stops when the X limit or the point count is reached, or when the Y value switches between NaN and a number.
            /// </summary>
            private static unsafe bool ScanMinMax(byte* xPtr, short* yPtr, int index, int maxCount, double xLimit,
                out double yMin, out double yMax, out int minIndex, out int maxIndex, out int scanned)
            {
                // Both indices start at the first point, so a scan that stops at once still
                // reports that point's index with its Y as both extremes.
                scanned = 0;
                maxIndex = minIndex = index;

                var x = ByteToDouble(*xPtr);
                var y = ShortToDouble(*yPtr);
                yMax = yMin = y;

                var isNaN = false;
                var hasMore = true;

                // For example, X values 3, 5, 8, 12 with xLimit 9 and a large maxCount scan three
                // points. The loop exits on reaching X = 12, leaving scanned at 3.
                while (x <= xLimit && hasMore)
                {
                    var yIsNaN = double.IsNaN(y);
                    // The first point fixes whether this run is NaN or numeric, and a later point
                    // of the other kind ends the scan.
                    if (scanned == 0)
                        isNaN = yIsNaN;
                    else if (isNaN != yIsNaN)
                        break;

                    // Ties move the index forward. With Y values 4, -2, 4 from index n, yMin is -2
                    // at n+1 and yMax is 4 at n+2.
                    if (y <= yMin)
                    {
                        minIndex = index;
                        yMin = y;
                    }
                    if (y >= yMax)
                    {
                        maxIndex = index;
                        yMax = y;
                    }
                    index++;

                    scanned++;
                    // The pointers advance only while more points are allowed, so at most maxCount
                    // elements from the start are read.
                    hasMore = scanned < maxCount;
                    if (hasMore)
                    {
                        x = ByteToDouble(*(++xPtr));
                        y = ShortToDouble(*(++yPtr));
                    }
                }

                // ShortToDouble never yields NaN, so with short Y this returns true.
                return !isNaN;
            }

            private static double ByteToDouble(byte value)
            {
                // A byte always widens exactly to double, so X values 0 to 255 keep their value.
                return value;
            }

            private static double ShortToDouble(short value)
            {
                return value;
            }
        }

        private partial class ByteUShortResampler : PointResamplerBase<byte, ushort>

        {
            /// <summary>
            /// Follows the same sequence as the short variant: clear, optionally copy unchanged,
            /// resolve Auto, then dispatch. Only the helper methods differ.
            /// </summary>
            public sealed override void Execute(IList<byte> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                    ResamplerIntXNoneUshortYNone(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        if (resamplingParams.IsCategoryData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (!resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.None;
                        else if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }

                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            // The last argument is false for MinMax and true for MinOrMax at the
                            // other call, which otherwise shares this routine.
                            ResamplerIntXMinMaxUshortYNone(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleMinMaxUneven(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            ResampleMaxUShort(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            ResamplerIntXMinMaxUshortYNone(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            ResampleMinUShort(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            // As in the short variant, the explicit None mode passes false for
                            // category, so X comes from the stored values.
                            ResamplerIntXNoneUshortYNone(xValues, yValues, indexRange, false, pointSeries);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Resapler for data with max strategy
            /// </summary>
            private void ResampleMaxUShort(IList<byte> xValues, IList<ushort> yValues, IndexRange dataRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = double.MinValue;
                // For example, 900 points with viewportWidth 50 give 100 buckets of 9 points each
                // and a capacity of 100.
                var bucketCount = 2 * viewportWidth;
                var pointCount = dataRange.Max - dataRange.Min + 1;
                var pointsPerBucket = pointCount / bucketCount;
                var resampledCount = pointCount / pointsPerBucket;
                pointSeries.Capacity = resampledCount;

                // Each bucket's first ushort Y is at least double.MinValue, so -1 never reaches
                // the series.
                var maxIndex = -1;
                var count = 0;
                ushort[] yArray = yValues.ToUncheckedList();
                for (var i = dataRange.Min; i <= dataRange.Max; i++)
                {
                    var yv = (double)yArray[i];

                    // A tie keeps the latest index, because <= lets equal values replace the
                    // earlier one.
                    if (max <= yv)
                    {
                        max = yv;
                        maxIndex = i;
                    }

                    // Trailing points that do not fill a whole bucket are not emitted.
                    if (++count >= pointsPerBucket)
                    {
                        // The X position is the bucket's last index or its X, independent of where
                        // the maximum occurred.
                        var x = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, max);
                        max = double.MinValue;
                        count = 0;
                    }
                }
            }

            /// <summary>
            /// Resampler for data with min strategy
            /// </summary>
            private void ResampleMinUShort(IList<byte> xValues, IList<ushort> yValues, IndexRange dataRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = double.MaxValue;
                // Same bucket arithmetic as ResampleMaxUShort: pointCount divided by twice the
                // width gives the bucket length.
                var bucketCount = 2 * viewportWidth;
                var pointCount = dataRange.Max - dataRange.Min + 1;
                var pointsPerBucket = pointCount / bucketCount;
                var resampledCount = pointCount / pointsPerBucket;
                pointSeries.Capacity = resampledCount;

                var minIndex = -1;
                var count = 0;
                ushort[] yArray = yValues.ToUncheckedList();
                for (var i = dataRange.Min; i <= dataRange.Max; i++)
                {
                    var yv = (double)yArray[i];

                    // With >=, an equal minimum later in the bucket replaces the earlier index.
                    if (min >= yv)
                    {
                        min = yv;
                        minIndex = i;
                    }

                    if (++count >= pointsPerBucket)
                    {
                        var x = isCategoryData ? i : ByteToDouble(xValues[i]);
                        // The point pairs minIndex with the X of the bucket's last index.
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, min);
                        min = double.MaxValue;
                        count = 0;
                    }
                }
            }
        }
    }
}
