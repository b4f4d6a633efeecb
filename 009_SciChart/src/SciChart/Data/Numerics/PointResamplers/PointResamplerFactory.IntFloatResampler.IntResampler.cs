/*
 * Reduces an int-X series with float or int Y values to a small number of points for drawing,
 * based on the viewport width in pixels. Execute clears the output, then keeps every point when
 * ShouldResample says no. Otherwise it resolves Auto to a concrete mode from the category, sorted
 * and evenly-spaced flags, and dispatches. Max, Min and Mid walk fixed-size index buckets and emit
 * one point per full bucket. The MinMax paths work out X bounds for the viewport, size the output
 * to two points per pixel plus one, and hand the rest to ResampleMinMaxBuckets.
 */
using System.Collections.Generic;
using System.Linq;
using SciChart.Data.Model;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
#pragma warning disable 618
#pragma warning disable 612

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class IntFloatResampler : PointResamplerBase<int, float>
        {
            #region MinMax Resampler

            /// <summary>
            /// Float-Y counterpart of ResampleMinMaxUneven: it works out the X bounds, sizes the
            /// output, then delegates the bucketing. It returns the same output instance it was
            /// given.
            /// </summary>
            private IPointSeries ResampleMinMax(IList<int> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IRange visibleRange, IPointSeries output)
            {
                double xMin, xMax;
                // xMin and xMax are the X limits passed on to the bucket routine, as doubles.
                GetViewportDoubles(xValues, pointRange, visibleRange, out xMin, out xMax);

                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                // Two points (a min and a max) per pixel column plus one spare, e.g. a 400 pixel
                // viewport gives 801.
                int capacity = viewportWidth * 2 + 1;

                output.Capacity = capacity;

                ResampleMinMaxBuckets(xValues, yValues, output, startIndex, endIndex, xMin, xMax, viewportWidth, isCategory);

                return output;
            }

            /// <summary>
            /// Starts from the X values at the two ends of pointRange, so both indices must be
            /// valid in xValues even when visibleRange later replaces the result.
            /// </summary>
            private void GetViewportDoubles(IList<int> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = ConvertXToDouble(xValues[pointRange.Min]);
                xMax = ConvertXToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indices rather than X values, so only a data-valued visible
                // range overrides the bounds taken from the data.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from the pointers, reading at most maxCount elements, and stops early
            /// once X exceeds xMax. It reports the min and max Y found, their absolute indices
            /// (counted from startIndex) and how many elements were consumed. A run of NaN Y values
            /// is never mixed with a run of real values: the scan stops at the first change. The
            /// return value says whether the consumed run held real values (true) or NaN (false).
            /// </summary>
            private static unsafe bool FindMinMaxIndices(int* pXValues, float* pYValues, int startIndex, int maxCount, double xMax, out double fMin, out double fMax,
                out int minIndex, out int maxIndex, out int actualCount)
            {
                actualCount = 0;
                minIndex = maxIndex = startIndex;
                // The first element is read before any check, so both pointers must address at
                // least one readable element.
                double xVal = ConvertXToDouble(*pXValues);
                double fVal = ConvertYToDouble(*pYValues);

                fMin = fMax = fVal;
                bool haveNan = false;
                bool hasMore = true;

                // If the first X already exceeds xMax, nothing is consumed: actualCount stays 0
                // and min and max both point at startIndex.
                while (xVal <= xMax && hasMore)
                {
                    bool nan = double.IsNaN(fVal);
                    // The first element decides the kind of the run (NaN or not). A later element
                    // of the other kind ends the scan without being consumed, so the caller
                    // resumes at that element.
                    if (actualCount == 0)
                    {
                        haveNan = nan;
                    }
                    else if (haveNan != nan)
                    {
                        break;
                    }
                    // The <= and >= comparisons let the last of equal values win. For example, Y =
                    // 3, 1, 4, 1 gives minIndex at offset 3, maxIndex at offset 2, fMin 1 and fMax
                    // 4.
                    if (fVal <= fMin)
                    {
                        minIndex = startIndex;
                        fMin = fVal;
                    }
                    if (fVal >= fMax)
                    {
                        maxIndex = startIndex;
                        fMax = fVal;
                    }
                    startIndex++;
                    actualCount++;
                    // The pointers advance only while more elements are allowed, so the scan never
                    // dereferences past maxCount elements.
                    hasMore = actualCount < maxCount;
                    if (hasMore)
                    {
                        pXValues++;
                        pYValues++;
                        xVal = ConvertXToDouble(*pXValues);
                        fVal = ConvertYToDouble(*pYValues);
                    }
                }
                // False means the whole consumed run was NaN, so fMin and fMax are NaN as well.
                return !haveNan;
            }

            /// <summary>
            /// Every int converts to double exactly, so X comparisons against xMax lose no
            /// precision.
            /// </summary>
            private static double ConvertXToDouble(int val)
            {
                return val;
            }

            /// <summary>
            /// Widening float to double is exact and keeps NaN as NaN, which the NaN-run check in
            /// FindMinMaxIndices relies on.
            /// </summary>
            private static double ConvertYToDouble(float val)
            {
                return val;
            }

            #endregion
        }

        private partial class IntResampler : PointResamplerBase<int, int>
        {
            #region Execute

            /// <summary>
            /// Execute the specific point resampler using the resampling parameters provided. Resampled output is written to the pointSeries provided
            /// </summary>
            /// <param name="xValues">The X-Values to resample from</param>
            /// <param name="yValues">The Y-Values to resample from</param>
            /// <param name="resamplingParams">Additional info about the resampling</param>
            /// <param name="resamplingMode">The ResamplingMode - some implementations only every Max, some implementations allow specifying Max or Min</param>
            /// <param name="pointSeries">An output object for storing resampled points</param>
            public override sealed void Execute(IList<int> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // The output is emptied first, so every branch below fills it from scratch.
                pointSeries.Clear(false);

                // If ShouldResample says no, every point in pointRange is copied and the mode is
                // ignored.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    MinMaxUnchecked(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data or for sorted, evenly spaced data,
                // MinMaxWithUnevenSpacing for sorted, uneven data, and None for unsorted data.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    bool isPureCategoryData = resamplingParams.IsCategoryData;
                    if (isPureCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        bool isSortedData = resamplingParams.IsSortedData;
                        if (isSortedData)
                        {
                            bool isEvenlySpaced = resamplingParams.IsEvenlySpacedData;
                            resamplingMode = isEvenlySpaced ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                }
                // A mode not listed here matches no case, and the output stays empty after the
                // Clear above.
                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        // Auto with unsorted data also ends up here, copying every point in the
                        // range.
                        MinMaxUnchecked(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        MinMaxResampleEven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax uses the same even-spacing routine as MinMax; the only
                        // difference is that the last argument is true.
                        MinMaxResampleEven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                }
            }

            #endregion

            #region Max, Min and Mid Resamplers

            /// <summary>
            /// Splits the range into consecutive buckets of bucketSize points and emits the largest
            /// Y of each bucket at the X of that bucket's last index.
            /// </summary>
            private void ResampleMax(IList<int> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries output)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;

                int arrayLength = endIndex - startIndex + 1;
                int actualBuckets = 2 * viewportWidth;
                // Integer division: 1000 points in a 100 pixel viewport give 200 buckets of 5
                // points, so bucketCount is also 200.
                int bucketSize = arrayLength / actualBuckets;
                int bucketCount = arrayLength / bucketSize;

                output.Capacity = bucketCount;

                // The running max is held as a double, and double.MinValue sits below every int,
                // so the first Y of a bucket always replaces it.
                double maxValue = double.MinValue;
                int maxIndex = -1;
                int[] yValuesArray = yValues.ToUncheckedList();

                int count = 0;
                for (int i = startIndex; i <= endIndex; i++)
                {
                    // yValuesArray is indexed with absolute indices i from startIndex to endIndex,
                    // not offsets into the range.
                    double value = yValuesArray[i];
                    // >= makes the last of several equal maxima the reported index.
                    if (value >= maxValue)
                    {
                        maxIndex = i;
                        maxValue = value;
                    }

                    // A point is added only when a bucket has gathered bucketSize values. Points
                    // after the last full bucket add nothing.
                    if (++count < bucketSize)
                    {
                        continue;
                    }

                    // For category data the X coordinate is the index itself; otherwise it is the
                    // converted X value at the bucket's last index.
                    double xValue = isCategory ? i : ConvertXToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(output, maxIndex, xValue, maxValue);

                    // The running max and counter are reset here, so the next bucket starts fresh.
                    maxValue = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Mirror image of ResampleMax: it uses the same bucket sizing but keeps the smallest Y
            /// of each bucket, starting from double.MaxValue.
            /// </summary>
            private void ResampleMin(IList<int> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries output)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;

                int arrayLength = endIndex - startIndex + 1;
                int actualBuckets = 2 * viewportWidth;
                int bucketSize = arrayLength / actualBuckets;
                int bucketCount = arrayLength / bucketSize;

                output.Capacity = bucketCount;

                double minValue = double.MaxValue;
                int minIndex = -1;
                int[] yValuesArray = yValues.ToUncheckedList();

                int count = 0;
                for (int i = startIndex; i <= endIndex; i++)
                {
                    double value = yValuesArray[i];
                    // <= makes the last of several equal minima the reported index.
                    if (value <= minValue)
                    {
                        minIndex = i;
                        minValue = value;
                    }

                    if (++count < bucketSize)
                    {
                        continue;
                    }

                    double xValue = isCategory ? i : ConvertXToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(output, minIndex, xValue, minValue);

                    minValue = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Uses the same bucket sizing as ResampleMax, but emits the midpoint of each bucket's
            /// Y range, not an actual sample. The point is tagged with the bucket's last index.
            /// </summary>
            private void ResampleMid(IList<int> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries output)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;

                int arrayLength = endIndex - startIndex + 1;
                int actualBuckets = 2 * viewportWidth;
                int bucketSize = arrayLength / actualBuckets;
                int bucketCount = arrayLength / bucketSize;

                output.Capacity = bucketCount;

                double minValue = double.MaxValue;
                double maxValue = double.MinValue;
                int[] yValuesArray = yValues.ToUncheckedList();

                int count = 0;
                for (int i = startIndex; i <= endIndex; i++)
                {
                    double value = yValuesArray[i];
                    // The running min and max are updated for every value, so a single-value
                    // bucket gives a midpoint equal to that value.
                    minValue = minValue < value ? minValue : value;
                    maxValue = maxValue > value ? maxValue : value;

                    if (++count < bucketSize)
                    {
                        continue;
                    }

                    double xValue = isCategory ? i : ConvertXToDouble(xValues[i]);
                    // For example, a bucket holding Y values 2, 9 and 4 emits 0.5 * (9 + 2) = 5.5.
                    PointSeriesExtensions.AddPoint(output, i, xValue, 0.5 * (maxValue + minValue));

                    minValue = double.MaxValue;
                    maxValue = double.MinValue;
                    count = 0;
                }
            }

            #endregion

            #region MinMax Resampler

            /// <summary>
            /// Int-Y version used for MinMaxWithUnevenSpacing. It brings the viewport X bounds and
            /// output capacity into line, then leaves the per-pixel bucketing to
            /// ResampleMinMaxBuckets.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<int> xValues, IList<int> yValues, IndexRange range, int viewportWidth, bool isCategory, IRange visibleRange, IPointSeries output)
            {
                double xMin, xMax;
                GetViewportDoubles(xValues, range, visibleRange, out xMin, out xMax);

                int endIndex = range.Max;
                int startIndex = range.Min;
                int capacity = viewportWidth * 2 + 1;

                output.Capacity = capacity;

                ResampleMinMaxBuckets(xValues, yValues, output, startIndex, endIndex, xMin, xMax, viewportWidth, isCategory);

                return output;
            }

            /// <summary>
            /// The bounds default to the X values at the ends of range, and a non-index visible
            /// range replaces them.
            /// </summary>
            private void GetViewportDoubles(IList<int> xValues, IndexRange range, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = ConvertXToDouble(xValues[range.Min]);
                xMax = ConvertXToDouble(xValues[range.Max]);

                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same scan as the float version. Here Y is int, and an int converted to double is
            /// never NaN, so every scanned element is a real value and the method returns true.
            /// </summary>
            private static unsafe bool FindMinMaxIndices(int* pXValues, int* pYValues, int startIndex, int maxCount, double xMax, out double fMin, out double fMax,
                out int minIndex, out int maxIndex, out int actualCount)
            {
                actualCount = 0;
                minIndex = maxIndex = startIndex;
                double xVal = ConvertXToDouble(*pXValues);
                double fVal = ConvertYToDouble(*pYValues);

                fMin = fMax = fVal;
                bool haveNan = false;
                bool hasMore = true;

                while (xVal <= xMax && hasMore)
                {
                    // This is always false for int input, so the NaN-run break is never taken
                    // here.
                    bool nan = double.IsNaN(fVal);
                    if (actualCount == 0)
                    {
                        haveNan = nan;
                    }
                    else if (haveNan != nan)
                    {
                        break;
                    }
                    if (fVal <= fMin)
                    {
                        minIndex = startIndex;
                        fMin = fVal;
                    }
                    if (fVal >= fMax)
                    {
                        maxIndex = startIndex;
                        fMax = fVal;
                    }
                    startIndex++;
                    actualCount++;
                    hasMore = actualCount < maxCount;
                    if (hasMore)
                    {
                        pXValues++;
                        pYValues++;
                        xVal = ConvertXToDouble(*pXValues);
                        fVal = ConvertYToDouble(*pYValues);
                    }
                }
                return !haveNan;
            }
            
            /// <summary>
            /// The explicit casts are the same exact int-to-double widening as the implicit one in
            /// the float resampler.
            /// </summary>
            private static double ConvertXToDouble(int val)
            {
                return (double) val;
            }

            private static double ConvertYToDouble(int val)
            {
                return (double)val;
            }

            #endregion
        }
    }
}
#pragma warning restore 618
#pragma warning restore 612
