/*
 * Reduces a window of x/y samples to at most about two points per viewport pixel so that a chart
 * series can be drawn quickly. There are two nested resamplers, one for double x with int y and
 * one for double x with uint y. Each one clears the target point series first. It then either
 * copies the range unchanged or resolves Auto into a concrete mode and dispatches to one
 * per-bucket reducer. The reducers that split the range into fixed-size buckets all compute the
 * bucket size the same way, from the point count and twice the viewport width. The uneven-spacing
 * path instead works in x units between a start and an end value.
 */
using System.Collections.Generic;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DoubleIntResampler : PointResamplerBase<double, int>
        {
            /// <summary>
            /// Every path below writes into pointSeries, so it is emptied first. When
            /// ShouldResample says the range is small enough, the points are copied through
            /// ResampleNone with the caller's category flag. In Auto mode, category data and sorted
            /// evenly spaced data use MinMax, unsorted data is not resampled, and sorted unevenly
            /// spaced data uses the x-based MinMaxWithUnevenSpacing. Modes not listed in the switch
            /// add nothing.
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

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
                        ResampleExtremes(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleExtremes(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        // An explicit or Auto-resolved None passes false for the category flag,
                        // unlike the early exit above, which forwards IsCategoryData.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    default:
                        return;
                }
            }

            /// <summary>
            /// Emits one point per full bucket, holding the bucket's largest y and that sample's
            /// index. For example, 1000 points at viewportWidth 100 give pointsPerBucket = 1000 /
            /// 200 = 5 and 200 buckets. Trailing samples that do not fill a whole bucket, such as 3
            /// of 1003, produce no point.
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int pointsPerBucket = count / (2 * viewportWidth);
                int bucketCount = count / pointsPerBucket;

                pointSeries.Capacity = bucketCount;

                double maxY = double.MinValue;
                int maxIndex = -1;
                // Reads from the array returned by ToUncheckedList and indexes it directly with
                // absolute indices min..max, so pointRange must lie inside yValues.
                int[] yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<int>(yValues);

                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // Written as "not greater" so that ties move maxIndex to the later sample.
                    // Together with the MinValue reset, this makes the first sample of every
                    // bucket the starting maximum.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++inBucket >= pointsPerBucket)
                    {
                        // The x coordinate is taken from the bucket's last sample, not from the
                        // sample that held the maximum. For category data the raw index itself
                        // serves as x.
                        double x = isCategoryData ? i : ToDoubleValue(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        // Only maxY is reset here. maxIndex keeps its old value until the first
                        // sample of the next bucket overwrites it, which the "not greater" test
                        // above guarantees.
                        maxY = double.MinValue;
                        inBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror image of ResampleMax, using the same bucket arithmetic. Each full bucket
            /// emits its smallest y, the index of the last sample holding that value, and the x of
            /// the bucket's final sample.
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int pointsPerBucket = count / (2 * viewportWidth);
                int bucketCount = count / pointsPerBucket;

                pointSeries.Capacity = bucketCount;

                double minY = double.MaxValue;
                int minIndex = -1;
                int[] yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<int>(yValues);

                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // A y equal to the current minimum still replaces it, so the latest of several
                    // equal minima supplies minIndex.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++inBucket >= pointsPerBucket)
                    {
                        double x = isCategoryData ? i : ToDoubleValue(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        minY = double.MaxValue;
                        inBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Emits, for each full bucket, the midpoint between its smallest and largest y. For
            /// example, bucket values 2, 8 and 5 give 0.5 * (8 + 2) = 5. The point is tagged with
            /// the index and x of the bucket's last sample.
            /// </summary>
            private void ResampleMid(IList<double> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int pointsPerBucket = count / (2 * viewportWidth);
                int bucketCount = count / pointsPerBucket;

                pointSeries.Capacity = bucketCount;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                int[] yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<int>(yValues);

                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // Both running extremes are updated from every sample, so a one-sample bucket
                    // yields that sample's own value as the midpoint.
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++inBucket >= pointsPerBucket)
                    {
                        double x = isCategoryData ? i : ToDoubleValue(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        inBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Unlike the bucket reducers, this reserves a fixed 2 * viewportWidth + 1 points and
            /// hands the index range, the x span and the width to ResampleUnevenSpacingCore. The
            /// same series instance is returned.
            /// </summary>
            private IPointSeries ResampleUnevenSpacing(IList<double> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xStart, xEnd;
                // Computes the x span that ResampleUnevenSpacingCore receives along with the index
                // bounds.
                GetXRange(xValues, pointRange, visibleRange, out xStart, out xEnd);

                int max = pointRange.Max;
                int min = pointRange.Min;

                pointSeries.Capacity = viewportWidth * 2 + 1;

                ResampleUnevenSpacingCore(xValues, yValues, pointSeries, min, max, xStart, xEnd, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// By default the x span runs from the x at pointRange.Min to the x at pointRange.Max.
            /// A non-null visible range overrides it, except when that range is an IndexRange,
            /// because an IndexRange holds indices rather than x values.
            /// </summary>
            private void GetXRange(IList<double> xValues, IndexRange pointRange, IRange visibleRange, out double xStart, out double xEnd)
            {
                xStart = ToDoubleValue(xValues[pointRange.Min]);
                xEnd = ToDoubleValue(xValues[pointRange.Max]);

                if (visibleRange != null && !((object)visibleRange is SciChart.Data.Model.IndexRange))
                {
                    xStart = visibleRange.Min.ToDouble();
                    xEnd = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks forward from the element at xPtr/yPtr and gathers a run of at most maxCount
            /// samples whose x does not exceed xEnd. It reports the run's min and max y with their
            /// absolute indices and the run length. The first element is read before any test, so
            /// at least one element must be readable.
            /// </summary>
            private static unsafe bool ScanExtremes(double* xPtr, int* yPtr, int index, int maxCount, double xEnd, out double minY, out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                minIndex = maxIndex = index;

                double x = ToDoubleValue(*xPtr);
                double y = IntToDouble(*yPtr);
                minY = maxY = y;

                // A run is either all NaN or all non-NaN. The first sample fixes which kind, and
                // the loop stops at the first sample of the other kind without counting it.
                bool isNaNRun = false;
                bool canContinue = true;

                while (x <= xEnd && canContinue)
                {
                    bool isNaN = double.IsNaN(y);
                    if (count == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= lets later equal values take over the indices. For y = 4, 9,
                    // 1 starting at index 10 with maxCount 3, the result is count 3, maxIndex 11
                    // and minIndex 12.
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

                    count = count + 1;
                    // The pointers advance only when another sample is still allowed, so no more
                    // than maxCount elements are ever read.
                    canContinue = count < maxCount;
                    if (canContinue)
                    {
                        x = ToDoubleValue(*(xPtr = xPtr + 1));
                        y = IntToDouble(*(yPtr = yPtr + 1));
                    }
                }

                // True means the run held real values. False means it was a NaN run, whose
                // reported extremes are NaN.
                return !isNaNRun;
            }

            /// <summary>
            /// Identity conversion, kept so that the shared code paths can call one name for the x
            /// type.
            /// </summary>
            private static double ToDoubleValue(double value)
            {
                return (double)value;
            }

            /// <summary>
            /// Widens int to double. Every int is represented exactly, so y values keep their
            /// precision.
            /// </summary>
            private static double IntToDouble(int value)
            {
                return value;
            }
        }

        private partial class DoubleUIntResampler : PointResamplerBase<double, uint>
        {
            /// <summary>
            /// Same flow as the int variant above: clear the series, copy through if no resampling
            /// is needed, resolve Auto by category, sortedness and spacing, then dispatch on the
            /// mode. Here y values are uint.
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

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
                        ResampleExtremes(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleExtremes(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        // As in the int variant, the None case forwards false as the category
                        // flag.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    default:
                        return;
                }
            }

            /// <summary>
            /// Same bucket-maximum reduction as the int variant, with pointsPerBucket = count / (2
            /// * viewportWidth). It records the latest sample that reaches the bucket's maximum,
            /// the x of the bucket's last sample, and nothing for an incomplete final bucket.
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int pointsPerBucket = count / (2 * viewportWidth);
                int bucketCount = count / pointsPerBucket;

                pointSeries.Capacity = bucketCount;

                double maxY = double.MinValue;
                int maxIndex = -1;
                uint[] yArray = SciChart.Data.Extensions.ListExtensions.ToUncheckedList<uint>(yValues);

                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    // Every uint widens exactly to double, so values above int.MaxValue still
                    // compare correctly.
                    double y = yArray[i];
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++inBucket >= pointsPerBucket)
                    {
                        // Category data uses the sample index as x. Otherwise the x comes from
                        // AsDouble.
                        double x = isCategoryData ? i : AsDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        maxY = double.MinValue;
                        inBucket = 0;
                    }
                }
            }
        }
    }
}
