namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;
    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// Optimized resampler for when the X-Axis DataSeries is of type DateTime and the Y-Axis DataSeries is of type sbyte.
        /// </summary>
        private partial class DateTimeSByteResampler : PointResamplerBase<DateTime, sbyte>
        {
            /// <summary>
            /// Walks the X and Y pointers forward from the element at index, taking at most count
            /// elements. It stops at the first X tick above xMax, or at the first Y whose NaN state
            /// differs from the first element's. It reports the min and max Y with their absolute
            /// indices, and later indices win ties through &lt;= and &gt;=. Because an sbyte always
            /// converts to a real double, this overload always returns true. The first element is
            /// read before any check, so one readable element is required, and with count 0 the
            /// loop still consumes it.
            /// </summary>
            private static unsafe bool ScanExtremes(DateTime* xValues, sbyte* yValues, int index, int count, double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int validCount)
            {
                validCount = 0;
                minIndex = maxIndex = index;

                var x = ToTicks(*xValues);
                var y = ToDouble(*yValues);

                minY = maxY = y;

                bool isNaN = false;
                bool hasMore = true;

                // Example: Y = 4, 9, 4 with every X within xMax and count 3 gives minY 4 at
                // index+2, maxY 9 at index+1 and validCount 3. If the first X already exceeds
                // xMax, the loop never runs, validCount stays 0, and minY and maxY hold the first
                // Y.
                while (x <= xMax && hasMore)
                {
                    var yIsNaN = double.IsNaN(y);

                    if (validCount == 0)
                    {
                        // The first element fixes whether this run collects NaN or real values. A
                        // later change ends the run before that element is counted.
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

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

                    ++index;
                    ++validCount;
                    hasMore = validCount < count;

                    // Pointers advance only when another element is allowed, so at most count
                    // elements are read from the starting position.
                    if (hasMore)
                    {
                        x = ToTicks(*++xValues);
                        y = ToDouble(*++yValues);
                    }
                }

                return !isNaN;
            }

            private static double ToTicks(DateTime dateTime)
            {
                // Tick counts above 2^53 (about 9.0e15) cannot all be held exactly in a double and
                // round to the nearest representable value.
                return dateTime.Ticks;
            }

            private static double ToDouble(sbyte yValue)
            {
                // Widening from sbyte is exact, giving values from -128 to 127.
                return yValue;
            }
        }

        /// <summary>
        /// Optimized resampler for when the X-Axis DataSeries is of type TimeSpan and the Y-Axis DataSeries is of type double.
        /// </summary>
        private partial class TimeSpanDoubleResampler : PointResamplerBase<TimeSpan, double>
        {
            public sealed override void Execute(IList<TimeSpan> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The series is emptied first, so every path below leaves only the points it adds.
                // A mode with no case here adds nothing.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    DoNonResample(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves in priority order: category data always uses MinMax, and unsorted
                // non-category data is not resampled. Sorted, evenly spaced data uses MinMax, and
                // everything else uses MinMaxWithUnevenSpacing.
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
                        DoMinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;

                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares the MinMax routine and differs only by the final true
                        // argument.
                        DoMinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;

                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;

                    case ResamplingMode.None:
                        DoNonResample(xValues, yValues, pointRange, false, pointSeries);
                        return;
                }
            }

            // Optimized resampling mechanism for when the mode is set to Max

            private void ResampleMax(IList<TimeSpan> xValues, IList<double> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Both ends of the IndexRange are inclusive, hence the +1 in pointCount.
                var lastIndex = range.Max;

                var firstIndex = range.Min;

                int pointsPerBucket, resampledCount;

                // Set up the bucket lengths

                int bucketCount = 2 * viewportWidth;
                // Bucket size is the point count divided by twice the viewport width. For example,
                // 10 000 points over 500 pixels gives 1000 buckets, pointsPerBucket = 10 and
                // resampledCount = 1000. If the range holds fewer points than bucketCount,
                // pointsPerBucket becomes 0 and the next division throws, so this relies on
                // ShouldResample having rejected small ranges.
                int pointCount = (lastIndex - firstIndex + 1);
                pointsPerBucket = pointCount / bucketCount;
                // resampledCount equals the number of full buckets the loop will emit, so the
                // capacity set next matches the output count exactly.
                resampledCount = pointCount / pointsPerBucket;

                pointSeries.Capacity = resampledCount;

                // Starting at double.MinValue lets a bucket's first value replace it. The test
                // !(accuY > t) accepts t >= accuY, so equal maxima move maxIndex to the later
                // point.
                double accuY = double.MinValue;
                int accuCtr = 0;
                int maxIndex = -1;
                var l = yValues.ToUncheckedList();
                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var t = l[i];

                    if (!(accuY > t))
                    {
                        maxIndex = i;
                        accuY = t;
                    }

                    // A point is emitted only when a full bucket of pointsPerBucket elements has
                    // been seen. Trailing elements after the last full bucket are dropped. For
                    // example, 1005 points with pointsPerBucket = 10 emit 100 points, and the last
                    // 5 are discarded.
                    if (++accuCtr < pointsPerBucket)
                    {
                        continue;
                    }

                    // The emitted X is the bucket's last position, not the X of the maximum, while
                    // maxIndex records where the maximum was. With category data, X is the index
                    // itself.
                    var x = isCategoryData
                                ? i
                                : ToTicks(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, accuY);

                    accuY = double.MinValue;
                    accuCtr = 0;
                }
            }


            // Optimized resampling mechanism for when the mode is set to Min

            private void ResampleMin(IList<TimeSpan> xValues, IList<double> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var lastIndex = range.Max;

                var firstIndex = range.Min;

                // Set up the bucket lengths

                int bucketCount = 2 * viewportWidth;
                int pointCount = (lastIndex - firstIndex + 1);
                // Same bucket arithmetic as ResampleMax: 2400 points over 300 pixels give 600
                // buckets of 4 points and 600 output points.
                int pointsPerBucket = pointCount / bucketCount;
                int resampledCount = pointCount / pointsPerBucket;

                pointSeries.Capacity = resampledCount;

                // Starting at double.MaxValue lets a bucket's first value replace it. The test
                // !(accuY < t) accepts t <= accuY, so equal minima move minIndex to the later
                // point.
                double accuY = double.MaxValue;
                int accuCtr = 0;
                var minIndex = -1;
                var l = yValues.ToUncheckedList();
                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var t = l[i];

                    if (!(accuY < t))
                    {
                        minIndex = i;
                        accuY = t;
                    }

                    if (++accuCtr < pointsPerBucket)
                    {
                        continue;
                    }

                    var x = isCategoryData
                                ? i
                                : ToTicks(xValues[i]);

                    // As in the Max routine, X is the bucket's last position while minIndex marks
                    // where the minimum was.
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, accuY);

                    accuY = double.MaxValue;
                    accuCtr = 0;
                }
            }

            // Optimized resampling mechanism for when the mode is set to Mid

            private void ResampleMid(IList<TimeSpan> xValues, IList<double> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var lastIndex = range.Max;

                var firstIndex = range.Min;

                int pointsPerBucket, resampledCount;

                // Set up the bucket lengths

                int bucketCount = 2 * viewportWidth;
                int pointCount = (lastIndex - firstIndex + 1);
                pointsPerBucket = pointCount / bucketCount;
                resampledCount = pointCount / pointsPerBucket;

                pointSeries.Capacity = resampledCount;

                double accuMaxY = double.MinValue;
                double accuMinY = double.MaxValue;
                int accuCtr = 0;
                var l = yValues.ToUncheckedList();
                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var t = l[i];

                    // Min and max are folded together for each bucket, and the emitted Y is their
                    // midpoint. For example, values 2, 8, 5 give 0.5 * (8 + 2) = 5.
                    accuMinY = accuMinY < t ? accuMinY : t;
                    accuMaxY = accuMaxY > t ? accuMaxY : t;

                    if (++accuCtr < pointsPerBucket)
                    {
                        continue;
                    }

                    var x = isCategoryData
                                ? i
                                : ToTicks(xValues[i]);

                    // Both the recorded index and X are the bucket's last position, since a
                    // midpoint has no single source point.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (accuMaxY + accuMinY));

                    accuMinY = double.MaxValue;
                    accuMaxY = double.MinValue;
                    accuCtr = 0;
                }
            }

            // Helper
            
            private void GetViewportRange(IList<TimeSpan> xValues, IndexRange indexRange, IRange visibleRange, out double actualMin, out double actualMax)
            {
                // Compute the actual range
                var firstX = ToTicks(xValues[indexRange.Min]);
                // Both end points are read even when a visible range is used, so indexRange must
                // lie inside xValues in either case.
                var lastX = ToTicks(xValues[indexRange.Max]);

                // Now compute the actual ranges

               if (visibleRange != null && !(visibleRange is IndexRange))
               {
                   actualMin = visibleRange.Min.ToDouble();
                   actualMax = visibleRange.Max.ToDouble();
               }
               else
               {
                    actualMin = firstX;
                    actualMax = lastX;
                }
            }

            /// <summary>
            /// Optimized resampling mechanism for when the mode is set to MinMaxWithUnevenSpacing
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<TimeSpan> xValues, IList<double> yValues, IndexRange indexRange, int assignedChartWidthInPixels, bool isCategoryDataSeries,IRange visibleRange, IPointSeries pointSeries)
            {
                double actualMin;
                double actualMax;
                // The X window from GetViewportRange is passed with the index bounds to
                // DoUnevenSpacingResample, which fills the series.
                GetViewportRange(xValues, indexRange, visibleRange, out actualMin, out actualMax);

                // Maximize and minimize ranges
                var lastIndex = indexRange.Max;

                var firstIndex = indexRange.Min;

                // Set up the bucket lengths

                int bucketCount = 2 * assignedChartWidthInPixels + 1;

                // Capacity here is 2 * width + 1, for example 1001 for a 500 pixel chart, and is
                // used only to size the series ahead of filling.
                pointSeries.Capacity = bucketCount;

                DoUnevenSpacingResample(xValues, yValues, pointSeries, firstIndex, lastIndex, actualMin, actualMax, assignedChartWidthInPixels, isCategoryDataSeries);

                // The same series instance that was passed in is returned; Execute ignores this
                // return value.
                return pointSeries;
            }

            /// <summary>
            /// Same scan as the DateTime and sbyte overload, but a double Y can be NaN. Here the
            /// result is false when the run starting at index is NaN. For example, Y = NaN, NaN, 3
            /// stops at the 3 with validCount 2 and returns false, and minY and maxY stay NaN.
            /// </summary>
            private unsafe static bool ScanExtremes(TimeSpan* xValues, double* yValues, int index, int count, double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int validCount)
            {
                validCount = 0;
                minIndex = maxIndex = index;

                var x = ToTicks(*xValues);
                var y = ToDouble(*yValues);

                minY = maxY = y;

                bool isNaN = false;
                bool hasMore = true;

                while (x <= xMax && hasMore)
                {
                    var yIsNaN = double.IsNaN(y);

                    if (validCount == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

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

                    ++index;
                    ++validCount;
                    hasMore = validCount < count;

                    if (hasMore)
                    {
                        x = ToTicks(*++xValues);
                        y = ToDouble(*++yValues);
                    }
                }

                return !isNaN;
            }

            private static double ToTicks(TimeSpan timeSpan)
            {
                // TimeSpan ticks can be negative, and magnitudes above 2^53 round when stored as a
                // double.
                return (double)timeSpan.Ticks;
            }

            private static double ToDouble(double yValue)
            {
                return (double)yValue;
            }
        }
            
        /// <summary>
        /// Optimized resampler for when the X-Axis DataSeries is of type TimeSpan and the Y-Axis DataSeries is of type float.
        /// </summary>
        private partial class TimeSpanFloatResampler : PointResamplerBase<TimeSpan, float>
        {
            public sealed override void Execute(IList<TimeSpan> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means each branch below only appends to an empty series.
                pointSeries.Clear(false);

                // When ShouldResample declines, DoNonResample receives the actual category flag
                // from the parameters.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    DoNonResample(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves with the same priority as the double resampler: category data goes
                // to MinMax, and unsorted data is not resampled. Evenly spaced data goes to
                // MinMax, and everything else uses uneven spacing.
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
                        DoMinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // For float Y, the uneven-spacing mode goes to ResampleWithBounds rather
                        // than ResampleMinMaxUnevenSpacing.
                        ResampleWithBounds(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;

                    case ResamplingMode.MinOrMax:
                        // MinOrMax reuses DoMinMaxResample with the final flag set to true.
                        DoMinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;

                    case ResamplingMode.Mid:
                        // Mid is handled by ResampleMinMax for float Y, rather than by a method
                        // named ResampleMid as in the double resampler.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;

                    case ResamplingMode.None:
                        DoNonResample(xValues, yValues, pointRange, false, pointSeries);
                        return;
                }
            }
        }
    }
}
