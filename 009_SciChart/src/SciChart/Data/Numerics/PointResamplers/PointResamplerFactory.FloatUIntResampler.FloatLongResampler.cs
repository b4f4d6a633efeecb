/*
 * Condenses float X values paired with uint or long Y values into a series small enough to draw.
 * The bucket routines split an index range into equal runs sized from the viewport width and
 * append one point per full run: the run's maximum, its minimum, or the midpoint of its Y range.
 * The long variant's Execute clears the target series, decides whether resampling applies,
 * resolves Auto into a concrete mode from the category, sorted and evenly spaced flags, and then
 * calls one routine. The uint variant also works out the X bounds for viewport-based resampling
 * and scans runs of points for extremes through raw pointers.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Creates IPointResampler(s). An IPointResampler
    /// can be used to condense data with many points into a small number of displayable points. 
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class FloatUIntResampler : PointResamplerBase<System.Single, System.UInt32>
        {
            /// <summary>
            /// Uses fixed buckets of setLength / (2 * viewportWidth) points. For example, range
            /// 0..999 with viewportWidth 100 gives 200 buckets of 5 and capacity 200, and points
            /// are emitted at i = 4, 9, …, 999. The divisions need at least bucketCount points in
            /// the range, otherwise bucketSize is zero. A trailing partial bucket never reaches
            /// bucketSize, so it adds no point: 1003 points still give 200 points, and the last 3
            /// are dropped.
            /// </summary>
            private void ResampleMaxUInt(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.UInt32> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int setLength = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = setLength / bucketCount;
                int capacity = setLength / bucketSize;
                pointSeries.Capacity = capacity;

                // Starting at double.MinValue makes the first Y of each bucket always win the
                // comparison, because any uint converts to a value above it; maxIndex therefore
                // needs no reset between buckets.
                double maxY = double.MinValue;
                int maxIndex = -1;
                var yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<System.UInt32>(yValues);
                int pointsInBucket = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];
                    // Because of >=, equal maxima resolve to the later index in the bucket.
                    if (y >= maxY)
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    // The pre-increment counts the current point, so a bucket closes on its
                    // bucketSize-th point.
                    if (++pointsInBucket < bucketSize)
                    {
                        continue;
                    }

                    // X comes from the bucket's last index, not from maxIndex; for category data
                    // the index itself serves as X. Only the stored index points at the maximum.
                    double x = isCategoryData ? i : FloatToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            private void ResampleMinUInt(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.UInt32> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int setLength = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = setLength / bucketCount;
                int capacity = setLength / bucketSize;
                pointSeries.Capacity = capacity;

                // Mirrors the Max routine: double.MaxValue lies above every converted uint, so the
                // first point of each bucket always resets minIndex.
                double minY = double.MaxValue;
                int minIndex = -1;
                var yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<System.UInt32>(yValues);
                int pointsInBucket = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];
                    // Because of <=, equal minima resolve to the later index in the bucket.
                    if (y <= minY)
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++pointsInBucket < bucketSize)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : FloatToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    minY = double.MaxValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Emits the centre of each bucket's Y range, not the mean of its values. For example,
            /// a bucket with Y values 2, 8 and 5 gives (8 + 2) / 2 = 5. The point is stamped with
            /// the bucket's last index and X, since no single source point holds that value.
            /// </summary>
            private void ResampleMidUInt(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.UInt32> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int setLength = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = setLength / bucketCount;
                int capacity = setLength / bucketSize;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                var yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<System.UInt32>(yValues);
                int pointsInBucket = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++pointsInBucket < bucketSize)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : FloatToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                    // Both extremes are reset so the next bucket's range starts from its own first
                    // value.
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Reserves two points per pixel plus one and passes the X bounds from GetRangeBounds
            /// to ResampleInRange, which fills the series. The same series instance is returned.
            /// </summary>
            private SciChart.Data.Model.IPointSeries ResampleWithViewport(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.UInt32> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IRange visibleRange, SciChart.Data.Model.IPointSeries pointSeries)
            {
                double minX, maxX;
                // The bounds are worked out before the index range is unpacked, so ResampleInRange
                // gets X limits in data units.
                GetRangeBounds(xValues, pointRange, visibleRange, out minX, out maxX);

                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                pointSeries.Capacity = viewportWidth * 2 + 1;

                ResampleInRange(xValues, yValues, pointSeries, startIndex, endIndex, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            private void GetRangeBounds(System.Collections.Generic.IList<System.Single> xValues, SciChart.Data.Model.IndexRange pointRange, SciChart.Data.Model.IRange visibleRange, out double minX, out double maxX)
            {
                // The default bounds are the X values at the two ends of the index range, so
                // pointRange.Min and Max must be valid indexes into xValues.
                minX = FloatToDouble(xValues[pointRange.Min]);
                maxX = FloatToDouble(xValues[pointRange.Max]);

                // A visible range that is an IndexRange holds indexes rather than X values, so
                // only a non-null range of another kind replaces the bounds.
                if (visibleRange != null && !(visibleRange is SciChart.Data.Model.IndexRange))
                {
                    minX = SciChart.Core.Extensions.IComparableExtensions.ToDouble(visibleRange.Min);
                    maxX = SciChart.Core.Extensions.IComparableExtensions.ToDouble(visibleRange.Max);
                }
            }

            /// <summary>
            /// Walks at most count consecutive points from the given pointers while X stays at or
            /// below xMax. It records the lowest and highest Y with their indexes and stops early
            /// when a point's NaN state differs from the first point's. processedCount tells the
            /// caller how far the run went. The first X and Y are read before any check, so count
            /// must be at least 1.
            /// </summary>
            private static unsafe bool ScanValidExtremes(System.Single* xPtr, System.UInt32* yPtr, int index, int count, double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int processedCount)
            {
                processedCount = 0;
                // If the first X already exceeds xMax, the loop does not run, processedCount stays
                // 0, and both extremes report the first point at the starting index.
                maxIndex = minIndex = index;

                double x = FloatToDouble(*xPtr);
                double y = UIntToDouble(*yPtr);
                minY = maxY = y;

                bool isNaN = false;
                bool hasMore = true;

                while (x <= xMax && hasMore)
                {
                    bool yIsNaN = double.IsNaN(y);
                    // The first processed point fixes whether this run is a NaN run. A converted
                    // uint is never NaN, so for this type the flag stays false and the method
                    // returns true.
                    if (processedCount == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    // Because of <= and >=, equal extremes resolve to the later index, which
                    // matches the bucket routines.
                    if (y <= minY)
                    {
                        minIndex = index;
                        minY = y;
                    }

                    if (y >= maxY)
                    {
                        maxIndex = index;
                        maxY = y;
                    }

                    index++;
                    processedCount++;
                    hasMore = processedCount < count;

                    // The pointers advance only while more points are allowed, so the scan never
                    // reads past count elements from the start.
                    if (hasMore)
                    {
                        x = FloatToDouble(*(++xPtr));
                        y = UIntToDouble(*(++yPtr));
                    }
                }

                // True means the run held real Y values, and false means it was a NaN gap.
                return !isNaN;
            }

            /// <summary>
            /// Converting float to double is exact, so X values keep their precision.
            /// </summary>
            private static double FloatToDouble(System.Single value)
            {
                return value;
            }

            /// <summary>
            /// Every uint fits exactly in a double, so no Y value is rounded here.
            /// </summary>
            private static double UIntToDouble(System.UInt32 value)
            {
                return value;
            }
        }

        private partial class FloatLongResampler : PointResamplerBase<System.Single, System.Int64>
        {
            /// <summary>
            /// Resamples the inclusive index range into pointSeries, replacing its earlier content.
            /// Ranges that ShouldResample rejects are copied point for point. Otherwise Auto is
            /// narrowed to a concrete mode before the switch.
            /// </summary>
            public sealed override void Execute(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.Int64> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // The series is cleared first because every routine below appends to it.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // This path keeps the caller's category flag, so category X values stay as
                    // indexes.
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Category data is bucketed evenly by index. Unsorted X gets no resampling. Sorted
                // data chooses evenly spaced or uneven min-max according to IsEvenlySpacedData.
                // Modes other than Auto pass through unchanged.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share one routine and differ only in the last flag,
                        // which is false here and true for MinOrMax.
                        ResampleMinMaxEvenlySpaced(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this branch receives VisibleRange, because it works against X
                        // bounds rather than fixed index buckets.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMaxLong(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMaxEvenlySpaced(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMinLong(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMidLong(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    // Any mode without a case returns with the series left empty after the earlier
                    // Clear.
                    default:
                        return;
                }
            }

            /// <summary>
            /// Same bucketing as the uint Max routine, but for Int64 Y values. Example: 10,000
            /// points at viewportWidth 500 give buckets of 10 and capacity 1000, with one point per
            /// bucket at the bucket's maximum.
            /// </summary>
            private void ResampleMaxLong(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.Int64> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int setLength = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = setLength / bucketCount;
                int capacity = setLength / bucketSize;
                pointSeries.Capacity = capacity;

                double maxY = double.MinValue;
                int maxIndex = -1;
                var yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<System.Int64>(yValues);
                int pointsInBucket = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    // Converting long to double can round values above 2^53 in magnitude, so
                    // nearby large maxima may compare equal, and the later index then wins through
                    // >=.
                    double y = yArray[i];
                    if (y >= maxY)
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++pointsInBucket < bucketSize)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertFloatToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    // maxIndex is left as it is, because the first value of the next bucket always
                    // beats double.MinValue and overwrites it.
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Same bucketing as the Max routine, but it keeps the smallest Y of each bucket. Ties
            /// go to the later index through &lt;=, and a trailing partial bucket is dropped.
            /// </summary>
            private void ResampleMinLong(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.Int64> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int setLength = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = setLength / bucketCount;
                int capacity = setLength / bucketSize;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                int minIndex = -1;
                var yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<System.Int64>(yValues);
                int pointsInBucket = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];
                    if (y <= minY)
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++pointsInBucket < bucketSize)
                    {
                        continue;
                    }

                    // As in the other bucket routines, X is the bucket's last position even though
                    // the Y and index belong to the minimum.
                    double x = isCategoryData ? i : ConvertFloatToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    minY = double.MaxValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Midpoint variant for Int64 Y values. It is emitted at each bucket's last index, and
            /// the partial tail bucket adds nothing.
            /// </summary>
            private void ResampleMidLong(System.Collections.Generic.IList<System.Single> xValues, System.Collections.Generic.IList<System.Int64> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int setLength = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = setLength / bucketCount;
                int capacity = setLength / bucketSize;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                var yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<System.Int64>(yValues);
                int pointsInBucket = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++pointsInBucket < bucketSize)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertFloatToDouble(xValues[i]);
                    // The midpoint is computed on doubles after conversion, so adding two large
                    // longs cannot overflow. For example, a bucket with Y values from -4 to 10
                    // yields 3.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }
        }
    }
}
