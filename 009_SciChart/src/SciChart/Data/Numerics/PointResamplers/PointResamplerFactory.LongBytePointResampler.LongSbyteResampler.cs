using System.Collections.Generic;

using SciChart.Data.Extensions;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    #region PointResamplers

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class LongBytePointResampler : PointResamplerBase<long, byte>
        {
            /// <summary>
            /// Resamples the specified raw data arrays with Max Y behaviour
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="pointSeries">The output point series to append</param>
            private void ResampleMax(IList<long> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Max mode: each bucket of bucketSize consecutive points becomes one output point
                // carrying the largest Y, plotted at the bucket's last X.
                int last = pointRange.Max;
                int first = pointRange.Min;

                int count = last - first + 1;
                int bucketCount = 2 * viewportWidth;
                // Integer division. For example, 10,000 points over 500 pixels gives 1,000 buckets
                // of 10 points. If count is below 2 * viewportWidth, bucketSize is 0 and the next
                // line divides by zero. The caller is expected to resample only when there are
                // more points than buckets.
                int bucketSize = count / bucketCount;
                // Expected number of output points. For example, 10,005 / 10 = 1,000. The trailing
                // 5 points never fill a bucket and are not emitted.
                var capacity = count / bucketSize;

                pointSeries.Capacity = capacity;
                // Starting at double.MinValue means the first Y of each bucket always replaces it,
                // because every byte value is greater.
                var max = double.MinValue;
                var extremeIndex = -1;
                var yArray = yValues.ToUncheckedList();
                var bucketPosition = 0;
                for (int i = first; i <= last; i++)
                {
                    double value = yArray[i];

                    // Capture maximum
                    if (value >= max) { extremeIndex = i; max = value; }

                    // A bucket closes once it holds bucketSize points. A partial final bucket is
                    // dropped, not flushed.
                    if (++bucketPosition >= bucketSize)
                    {
                        // Category data is plotted at its index, so the raw X value is not read.
                        var x = isCategoryData ? i : LongToDouble(xValues[i]);
                        // The reported index is the one where the maximum occurred, while X is the
                        // bucket's last point. The two can differ.
                        PointSeriesExtensions.AddPoint(pointSeries, extremeIndex, x, max);
                        // The reset gives every bucket its own maximum. extremeIndex is not reset,
                        // but the first point of the next bucket always overwrites it.
                        max = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Resamples the specified raw data arrays with Min Y behaviour
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="pointSeries">The output point series to append</param>
            private void ResampleMin(IList<long> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Min mode mirrors ResampleMax. Each bucket becomes one point with its smallest Y,
                // plotted at the bucket's last X.
                int last = pointRange.Max;
                int first = pointRange.Min;

                int count = last - first + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                var capacity = count / bucketSize;

                pointSeries.Capacity = capacity;
                // double.MaxValue is above every byte value, so the first Y of each bucket always
                // becomes the minimum.
                var min = double.MaxValue;
                var extremeIndex = -1;
                var yArray = yValues.ToUncheckedList();
                var bucketPosition = 0;
                for (int i = first; i <= last; i++)
                {
                    double value = yArray[i];

                    // Capture minimum
                    if (value <= min) { min = value; extremeIndex = i; }

                    if (++bucketPosition >= bucketSize)
                    {
                        var x = isCategoryData ? i : LongToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, extremeIndex, x, min);
                        min = double.MaxValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Resamples the specified raw data arrays with Mid Y behaviour
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="pointSeries">The output point series to append</param>
            private void ResampleMid(IList<long> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Mid mode: each bucket becomes one point at the middle of its Y span. For
                // example, min 10 and max 250 gives 130.
                int last = pointRange.Max;
                int first = pointRange.Min;

                int count = last - first + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                var capacity = count / bucketSize;

                pointSeries.Capacity = capacity;
                var min = double.MaxValue;
                var max = double.MinValue;
                var yArray = yValues.ToUncheckedList();
                var bucketPosition = 0;
                for (int i = first; i <= last; i++)
                {
                    double value = yArray[i];

                    // Capture minimum
                    min = min < value ? min : value;

                    // Capture maximum
                    max = max > value ? max : value;

                    if (++bucketPosition >= bucketSize)
                    {
                        var x = isCategoryData ? i : LongToDouble(xValues[i]);
                        // This passes the bucket's last index i, not an extreme index, because the
                        // midpoint may match no actual sample.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (max + min));
                        min = double.MaxValue;
                        max = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Resamples the specified raw data arrays with Min/Max Y behaviour over unevenly spaced x-values
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="visibleRange">The visible x-range</param>
            /// <param name="pointSeries">The output point series to append</param>
            private IPointSeries ResampleWithRange(IList<long> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                // Min/max resampling for uneven X. Buckets are spaced by X distance, not by point
                // count.
                double xStart, xEnd;
                GetXRange(xValues, pointRange, visibleRange, out xStart, out xEnd);

                int last = pointRange.Max;
                int first = pointRange.Min;
                // Two points per pixel plus one. For example, a 500-pixel width gives 1,001.
                int capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;
                MinMaxUnevenSpacing(xValues, yValues, pointSeries, first, last, xStart, xEnd, viewportWidth, isCategoryData);

                return pointSeries;
            }

            private void GetXRange(IList<long> xValues, IndexRange pointRange, IRange visibleRange, out double xStart, out double xEnd)
            {
                // The defaults are the X values at both ends of pointRange. They are used when
                // there is no visible range or when it is an IndexRange, which holds indexes
                // rather than X values.
                xStart = LongToDouble(xValues[pointRange.Min]);
                xEnd = LongToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                    return;

                // A data-valued visible range replaces the defaults, so buckets follow the visible
                // axis rather than the data's own extent.
                xStart = visibleRange.Min.ToDouble();
                xEnd = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Scans from the pointers while x &lt;= xEnd and while fewer than count points have
            /// been read. It reports the min and max values and their indexes, plus how many points
            /// it consumed. Both pointers must point at element index.
            /// </summary>
            private static unsafe bool ScanBucketExtremes(long* xValues, byte* yValues, int index, int count, double xEnd, out double min, out double max, out int minIndex, out int maxIndex, out int pointCount)
            {
                pointCount = 0;
                // These defaults let a scan that stops before its first point, with x already
                // beyond xEnd, report the starting index and Y with pointCount 0.
                maxIndex = minIndex = index;

                var x = LongToDouble(*xValues);
                var y = ByteToDouble(*yValues);
                max = min = y;

                var isNaN = false;
                var hasMore = true;
                // hasMore guards against reading past the last element: the pointers advance only
                // while pointCount is less than count.
                while (x <= xEnd && hasMore)
                {
                    var currentIsNaN = double.IsNaN(y);
                    // A run must be all NaN or all non-NaN. The first point fixes which kind, and
                    // a change ends the scan so the caller can handle the gap separately. Byte Y
                    // never converts to NaN, but the check keeps the scan shape generic.
                    if (pointCount == 0)
                        isNaN = currentIsNaN;
                    else if (isNaN != currentIsNaN)
                        break;

                    // Ties move minIndex and maxIndex to the latest position.
                    if (y <= min) { minIndex = index; min = y; }
                    if (y >= max) { maxIndex = index; max = y; }

                    index++;
                    pointCount++;
                    hasMore = pointCount < count;
                    if (hasMore)
                    {
                        x = LongToDouble(*(++xValues));
                        y = ByteToDouble(*(++yValues));
                    }
                }

                // True when the run holds real values. False when it is a NaN run, which the
                // caller should not plot as extremes.
                return !isNaN;
            }

            /// <summary>
            /// The implicit long-to-double conversion is exact only up to magnitude 2^53. Larger X
            /// values round.
            /// </summary>
            private static double LongToDouble(long value)
            {
                return value;
            }

            private static double ByteToDouble(byte value)
            {
                return value;
            }
        }

        private partial class LongSbyteResampler : PointResamplerBase<long, sbyte>
        {
            public sealed override void Execute(IList<long> pointXValues
                , IList<sbyte> pointYValues
                , ResamplingParams resamplingParams
                , ResamplingMode resamplingMode
                , IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                // The output is cleared before anything is appended, so each Execute call replaces
                // the previous result.
                pointSeries.Clear(false);

                var viewportWidth = resamplingParams.ViewportWidth;
                var xValues = pointXValues;
                var yValues = pointYValues;
                // When resampling is not needed, the points in pointRange are copied straight
                // through.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth)) // No resampling
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        // Auto picks a concrete mode. Category data and evenly spaced sorted data
                        // use bucket-count MinMax. Unevenly spaced sorted data uses X-range
                        // buckets. Unsorted data cannot be bucketed by X, so it is not resampled.
                        if (resamplingParams.IsCategoryData)          
                            resamplingMode = ResamplingMode.MinMax;
                        else if (resamplingParams.IsSortedData)
                            resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                        else
                            resamplingMode = ResamplingMode.None;
                    }
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            // The last argument false selects min-and-max per bucket. MinOrMax
                            // below passes true.
                            ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            // The explicit None mode always passes false for category, unlike the
                            // no-resample branch above, which passes IsCategoryData.
                            CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                            break;
                        // Auto has already been replaced above, so this case is unreachable and
                        // only completes the switch.
                        case ResamplingMode.Auto:
                            break;
                    }
                }
            }

            /// <summary>
            /// Resamples the specified raw data arrays with Max Y behaviour
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="pointSeries">The output point series to append</param>
            private void ResampleMax(IList<long> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // This is the same algorithm as the byte version, for sbyte Y. Negative values
                // fit, since double.MinValue and double.MaxValue still lie beyond the whole sbyte
                // range.
                int last = pointRange.Max;
                int first = pointRange.Min;

                int count = last - first + 1;
                int bucketCount = 2*viewportWidth;
                // This divides by zero when count is below 2 * viewportWidth, so the caller must
                // resample only when there are more points than buckets.
                int bucketSize = count/bucketCount;
                var capacity = count/bucketSize;

                pointSeries.Capacity = capacity;
                var max = double.MinValue;
                var extremeIndex = -1;
                var yArray = yValues.ToUncheckedList();
                var bucketPosition = 0;
                for (int i = first; i <= last; i++)
                {
                    double value = yArray[i];

                    // Capture maximum
                    if (value >= max) { extremeIndex = i; max = value; }

                    // Points after the last full bucket are not emitted. For example, 1,003 points
                    // with bucketSize 10 produce 100 points.
                    if (++bucketPosition >= bucketSize)
                    {
                        var x = isCategoryData ? i : ConvertLongToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, extremeIndex, x, max);
                        max = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Resamples the specified raw data arrays with Min Y behaviour
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="pointSeries">The output point series to append</param>
            private void ResampleMin(IList<long> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Mirrors ResampleMax for sbyte Y. The smallest value in each bucket is kept, and
                // ties go to the last index.
                int last = pointRange.Max;
                int first = pointRange.Min;

                int count = last - first + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                // Expected output count. The remainder of count / bucketSize is dropped.
                var capacity = count / bucketSize;

                pointSeries.Capacity = capacity;
                var min = double.MaxValue;
                var extremeIndex = -1;
                var yArray = yValues.ToUncheckedList();
                var bucketPosition = 0;
                for (int i = first; i <= last; i++)
                {
                    double value = yArray[i];

                    // Capture minimum
                    if (value <= min) { min = value; extremeIndex = i; }

                    if (++bucketPosition >= bucketSize)
                    {
                        var x = isCategoryData ? i : ConvertLongToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, extremeIndex, x, min);
                        min = double.MaxValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Resamples the specified raw data arrays with Mid Y behaviour
            /// </summary>
            /// <param name="xValues">The x-values</param>
            /// <param name="yValues">The y-values</param>
            /// <param name="pointRange">The range of indexes to draw</param>
            /// <param name="viewportWidth">The viewport width in pixels</param>
            /// <param name="isCategoryData">A value to indicate whether x data is category. Category data has no local minima or maxima</param>
            /// <param name="pointSeries">The output point series to append</param>
            private void ResampleMid(IList<long> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Midpoint of each bucket's Y span. For example, min -100 and max 20 gives -40.
                int last = pointRange.Max;
                int first = pointRange.Min;

                int count = last - first + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                var capacity = count / bucketSize;

                pointSeries.Capacity = capacity;
                var min = double.MaxValue;
                var max = double.MinValue;
                var yArray = yValues.ToUncheckedList();
                var bucketPosition = 0;
                for (int i = first; i <= last; i++)
                {
                    double value = yArray[i];

                    // Capture minimum
                    min = min < value ? min : value;

                    // Capture maximum
                    max = max > value ? max : value;

                    if (++bucketPosition >= bucketSize)
                    {
                        var x = isCategoryData ? i : ConvertLongToDouble(xValues[i]);
                        // The midpoint is tagged with the bucket's last index i, since it may not
                        // be an actual sample value.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, (max + min) * 0.5);
                        min = double.MaxValue;
                        max = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }
        }
    }

    #endregion
}
