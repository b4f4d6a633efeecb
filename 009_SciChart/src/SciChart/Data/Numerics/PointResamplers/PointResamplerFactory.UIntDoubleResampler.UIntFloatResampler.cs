/*
 * Resamples a series with uint X values and double or float Y values into a point series sized for
 * the viewport. Execute clears the output first and copies every point in range when
 * ShouldResample declines. Otherwise it resolves Auto from the category, sorted and evenly-spaced
 * flags and sends the data to one bucketing method. The Max, Min and Mid methods walk the
 * inclusive index range and emit one point per full bucket. The uneven-spacing path first fixes X
 * bounds and then hands off to MinMaxUnevenSpacingResampling, while ScanMinMaxIndices scans runs
 * over raw pointers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SciChart.Data.Extensions;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UIntDoubleResampler : PointResamplerBase<uint, double>
        {
            /// <summary>
            /// Entry point for the uint/double pair. The output series is cleared before any
            /// branch, so every path, including an early return, starts from an empty series.
            /// </summary>
            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
            [SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Global")]
            public override sealed void Execute(IList<uint> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // pointRange is an inclusive index range into xValues/yValues, and viewportWidth
                // is the target width that sets the bucket size.
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clear the point series
                pointSeries.Clear(false);

                // Resampling not required
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // No resampling so return all values in range
                    NoResampling(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    // With no resampling, IsCategoryData is passed through as given, unlike the
                    // explicit None case below.
                    return;
                }

                // Auto select resampling mode
                if (ResamplingMode.Auto == resamplingMode)
                {
                    // In Auto-mode, categorical data defaults to MinMax and unsorted data is not resampled
                    if (resamplingParams.IsCategoryData)
                    {
                        // Category data takes MinMax whether or not it is sorted, because this
                        // branch is tested before IsSortedData.
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        // Unsorted non-category data falls through to the None case of the switch,
                        // which copies the range unchanged.
                        resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        // MinMax resampling implicitly uses uniform X-Spacing,
                        // MinMaxWithUnevenSpacing handles non-equidistant data.
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            // Evenly spaced sorted data can bucket by point count alone.
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else
                        {
                            // Unevenly spaced sorted data needs X-based bucketing, so it goes
                            // through ComputeRangeBounds first.
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }
                }

                // MinMax resampling or other?
                switch (resamplingMode)
                {
                    // MinMax and MinOrMax share MinMaxResampling and differ only in the final
                    // flag.
                    case ResamplingMode.MinMax:
                        MinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Category data is passed as false here, unlike the early return above, so
                        // X values are taken from xValues.
                        NoResampling(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                }
            }

            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
            private void ResampleMax(IList<uint> xArr, IList<double> yArr, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = pointRange.Min;
                var max = pointRange.Max;

                // Integer division sets how many samples make one output point, aiming at two
                // points per pixel. For example, indices 0..9999 with viewportWidth 1000 give
                // 10000 / 2000 = 5 per bucket, and reservedCount below becomes 10000 / 5 = 2000.
                var pointsPerBucket = (max - min + 1) / (2 * viewportWidth);

                var reservedCount = (max - min + 1) / pointsPerBucket;
                pointSeries.Capacity = reservedCount;

                // Double.MinValue is the most negative finite double, so the first real sample of
                // a bucket replaces it. Because the test is <=, a tie moves xMax to the later
                // index.
                var yMax = Double.MinValue;
                var xMax = -1;
                var bucketCount = 0;
                var yValArr = yArr.ToUncheckedList();
                for (int i = min; i <= max; i++)
                {
                    var yVal = yValArr[i];
                    if (yMax <= yVal)
                    {
                        yMax = yVal;
                        xMax = i;
                    }

                    // A bucket closes once bucketCount reaches pointsPerBucket. Samples after the
                    // last full bucket add no point, so 10003 points at 5 per bucket emit 2000
                    // points and leave out the final 3.
                    if (++bucketCount >= pointsPerBucket)
                    {
                        // The X coordinate comes from the bucket's last index i, not from the
                        // index of the maximum. For category data, the index itself is used as X.
                        double xValue = isCategoryData ? i : UIntToDouble(xArr[i]);
                        // The index of the maximum, xMax, goes in as the point index, paired with
                        // the bucket-end X. Only yMax and bucketCount are reset afterwards.
                        PointSeriesExtensions.AddPoint(pointSeries, xMax, xValue, yMax);
                        yMax = Double.MinValue;
                        bucketCount = 0;
                    }
                }
            }

            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
            private void ResampleMin(IList<uint> xArr, IList<double> yArr, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = pointRange.Min;
                var max = pointRange.Max;

                var pointsPerBucket = (max - min + 1) / (2 * viewportWidth);

                var reservedCount = (max - min + 1) / pointsPerBucket;
                pointSeries.Capacity = reservedCount;

                // Mirror of ResampleMax: Double.MaxValue is replaced by the first sample, and <=
                // keeps the latest index on ties.
                var yMin = Double.MaxValue;
                var xMin = -1;
                var bucketCount = 0;
                var yValArr = yArr.ToUncheckedList();
                for (int i = min; i <= max; i++)
                {
                    var yVal = yValArr[i];
                    if (yVal <= yMin)
                    {
                        yMin = yVal;
                        xMin = i;
                    }

                    if (++bucketCount >= pointsPerBucket)
                    {
                        // As in ResampleMax, X comes from the bucket's last sample while the index
                        // argument is the minimum's index.
                        double xValue = isCategoryData ? i : UIntToDouble(xArr[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, xMin, xValue, yMin);
                        yMin = Double.MaxValue;
                        bucketCount = 0;
                    }
                }
            }

            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
            private void ResampleMid(IList<uint> xArr, IList<double> yArr, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = pointRange.Min;
                var max = pointRange.Max;

                var pointsPerBucket = (max - min + 1) / (2 * viewportWidth);

                var reservedCount = (max - min + 1) / pointsPerBucket;
                pointSeries.Capacity = reservedCount;

                var yMax = Double.MinValue;
                var yMin = Double.MaxValue;
                // The bucket's minimum and maximum are both tracked so that their midpoint can be
                // emitted.
                var bucketCount = 0;
                var yValArr = yArr.ToUncheckedList();
                for (int i = min; i <= max; i++)
                {
                    var yVal = yValArr[i];
                    yMax = yMax > yVal ? yMax : yVal;
                    yMin = yMin < yVal ? yMin : yVal;

                    if (++bucketCount >= pointsPerBucket)
                    {
                        double xValue = isCategoryData ? i : UIntToDouble(xArr[i]);
                        // Each emitted Y is the midpoint of the bucket's extremes. Bucket values
                        // 2, 8 and 5 give 0.5 * (8 + 2) = 5, placed at the bucket's last index.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5d * (yMax + yMin));
                        yMax = Double.MinValue;
                        yMin = Double.MaxValue;
                        bucketCount = 0;
                    }
                }
            }

            private IPointSeries ResampleMinMaxUnevenSpacing(IList<uint> xArr, IList<double> yArr, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                // The X bounds are set before any bucketing, because bucket width here depends on
                // X spacing rather than point count.
                ComputeRangeBounds(xArr, pointRange, visibleRange, out xMin, out xMax);

                var max = pointRange.Max;
                var min = pointRange.Min;

                // Capacity is sized from pixels rather than points, with two per pixel plus one,
                // since the number of buckets follows the X extent.
                var reservedCount = viewportWidth * 2 + 1;
                pointSeries.Capacity = reservedCount;

                MinMaxUnevenSpacingResampling(xArr, yArr, pointSeries, min, max, xMin, xMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// A helper function used in MinMax Resampling. Rather than simply dividing the number of points by the width,
            /// use x-value spacing to calculate the target number of points per bucket. For example, 
            /// time-per-pixel = (XMax - XMin) / viewportWidth
            /// Then bucket everything within one pixel 
            /// </summary>
            /// <param name="xArr">The x-array</param>
            /// <param name="pointRange">The point range</param>
            /// <param name="visibleRange">The visible range</param>
            /// <param name="xMin">The output minimum visible x value</param>
            /// <param name="xMax">The output maximum visible x value</param>
            private void ComputeRangeBounds(IList<uint> xArr, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // Find the range of x-values to use for pointsPerBucket calc. Use the full viewport range if there are no points outside range
                xMin = UIntToDouble(xArr[pointRange.Min]);
                // The default bounds are the X values at the first and last index in range, which
                // equal the data extent when sorted.
                xMax = UIntToDouble(xArr[pointRange.Max]);

                // If visibleRange is unset or Rangetype is IndexRange, use xMin, xMax
                if (visibleRange == null || visibleRange is IndexRange) return;

                // Otherwise calculate pointsPerBucket using visibleRange
                xMin = visibleRange.Min.ToDouble();
                // A non-index visible range overrides the data extent, so buckets span the whole
                // axis even where there are no points. An IndexRange holds indices, like
                // pointRange, not X values, so it is ignored above.
                xMax = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Walks forward from xBase/yBase while X stays at or below xThreshold, and never reads
            /// more than maxCount samples. This makes maxCount the count of readable elements
            /// past the base pointers, and the caller must guarantee at least one, because the
            /// first element is read before any check.
            /// </summary>
            private unsafe static bool ScanMinMaxIndices(uint* xBase, double* yBase, int index, int maxCount,
                double xThreshold,
                out double yMin, out double yMax, out int minIndex,
                out int maxIndex, out int count)
            {
                // count reports how many samples were consumed, which lets the caller advance its
                // position by that amount.
                count = 0;

                // index is the absolute position of *xBase, so minIndex and maxIndex come back in
                // the caller's numbering. If the first X already exceeds xThreshold, they stay at
                // this index with count 0.
                maxIndex = minIndex = index;
                var x = UIntToDouble(*xBase);
                var y = NormalizeDouble(*yBase);
                yMax = yMin = y;
                // The first sample decides whether this run is NaN or numeric. A later sample of
                // the other kind ends the run.
                var allDataIsNaN = false;
                var haveData = true;

                // The non-short-circuit & evaluates both operands, which is harmless here because
                // both are plain booleans.
                while (x <= xThreshold & haveData)
                {
                    var isNaN = Double.IsNaN(y);
                    if (count == 0)
                    {
                        allDataIsNaN = isNaN;
                    }
                    else if (allDataIsNaN != isNaN)
                    {
                        // The sample that changes NaN-ness is not counted, so the caller's next
                        // scan starts on it. For example, Y values 3, 7, NaN stop with count 2,
                        // yMin 3 and yMax 7.
                        break;
                    }

                    // The <= and >= tests move the indices to the later sample on ties. NaN
                    // compares false, so an all-NaN run keeps both indices at the start.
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

                    count = count + 1;
                    // The next element is read only while count < maxCount, so the pointers never
                    // go past maxCount elements.
                    haveData = count < maxCount;
                    if (haveData)
                    {
                        x = UIntToDouble(*(xBase += 1));
                        y = NormalizeDouble(*(yBase += 1));
                    }
                }

                // A false result marks the run as NaN, where yMin and yMax are NaN and carry no
                // value range.
                return !allDataIsNaN;
            }

            private static double UIntToDouble(uint value)
            {
                // This is an implicit widening conversion, and every uint value is exactly
                // representable in a double.
                return value;
            }

            private static double NormalizeDouble(double value)
            {
                // The cast is an identity for double, and NaN passes through unchanged.
                return (double)value;
            }
        }

        private partial class UIntFloatResampler : PointResamplerBase<uint, float>
        {
            /// <summary>
            /// Float-Y counterpart of the double Execute, with the same Auto resolution. It
            /// dispatches MinMaxWithUnevenSpacing, Min and Mid to ResampleRangeFloat,
            /// ResampleMinFloat and ResampleMinMaxFloat.
            /// </summary>
            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
            [SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Global")]
            public override sealed void Execute(IList<uint> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clear the point series
                pointSeries.Clear(false);

                // Resampling not required
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // No resampling so return all values in range
                    NoResampling(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // The Auto rules match the double resampler: category data takes MinMax, unsorted
                // data takes None, and sorted data picks by even spacing.
                if (ResamplingMode.Auto == resamplingMode)
                {
                    // In Auto-mode, categorical data defaults to MinMax and unsorted data is not resampled
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        // MinMax resampling implicitly uses uniform X-Spacing,
                        // MinMaxWithUnevenSpacing handles non-equidistant data.
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }
                }

                // MinMax resampling or other?
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleRangeFloat(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinFloat(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // Mid is routed to ResampleMinMaxFloat.
                    case ResamplingMode.Mid:
                        ResampleMinMaxFloat(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // As in the double version, category data is passed as false here, so X
                        // values are read from xValues.
                        NoResampling(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                }
            }

            [SuppressMessage("ReSharper", "ForCanBeConvertedToForeach")]
            private void ResampleMax(IList<uint> xArr, IList<float> yArr, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var min = pointRange.Min;
                var max = pointRange.Max;

                // Same bucket sizing as the double version. For example, 4000 indices at width 500
                // give 4 per bucket and 1000 reserved points.
                var pointsPerBucket = (max - min + 1) / (2 * viewportWidth);

                var reservedCount = (max - min + 1) / pointsPerBucket;
                pointSeries.Capacity = reservedCount;

                var yMax = Double.MinValue;
                var xMax = -1;
                var bucketCount = 0;
                var yValArr = yArr.ToUncheckedList();
                for (int i = min; i <= max; i++)
                {
                    // Each float is widened to double so that it compares against the
                    // Double.MinValue sentinel and is passed to AddPoint as a double.
                    double yVal = yValArr[i];
                    if (yMax <= yVal)
                    {
                        yMax = yVal;
                        xMax = i;
                    }

                    if (++bucketCount >= pointsPerBucket)
                    {
                        // As in the double version, X is taken from the bucket's last index, or
                        // the index itself for category data, while xMax identifies the sample
                        // holding the maximum.
                        double xValue = isCategoryData ? i : ToDoubleX(xArr[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, xMax, xValue, yMax);
                        yMax = Double.MinValue;
                        bucketCount = 0;
                    }
                }
            }
        }
    }
}
