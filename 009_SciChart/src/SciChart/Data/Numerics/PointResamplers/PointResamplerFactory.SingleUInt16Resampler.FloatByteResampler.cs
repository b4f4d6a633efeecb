/*
 * Reduces series with float X values and ushort or byte Y values into an IPointSeries sized to a
 * target width, using two nested resamplers of the partial factory. SingleUInt16Resampler passes
 * its Min, Mid and uneven-spacing routines to the base class's ResampleByMode, which picks one by
 * mode. FloatByteResampler chooses the mode itself. It clears the output, keeps full detail when
 * no resampling is needed, and turns Auto into a concrete mode from the category, sorted and
 * even-spacing flags before calling one routine. The fixed-chunk routines walk the index range in
 * groups and emit one point per complete group; the uneven-spacing path works out an X window and
 * hands off to ResampleWithUnevenSpacingCore.
 */
using System.Collections.Generic;

using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// A Factory type which gets PointResampler instances of varying types
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class SingleUInt16Resampler : PointResamplerBase<float, ushort>
        {
            /// <summary>
            /// Runs the mode switch of its base with its own routines.
            /// </summary>
            public sealed override void Execute(IList<float> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // The uneven-spacing routine is supplied as a lambda that forwards all seven
                // arguments unchanged to ResampleWithUnevenSpacing.
                ResampleByMode(xValues, yValues, resamplingParams, resamplingMode, pointSeries, min: ResampleMin, mid: ResampleMid,
                    uneven: (x, y, range, width, isCategory, visibleRange, series) => ResampleWithUnevenSpacing(x, y, range, width, isCategory, visibleRange, series));
            }

            /// <summary>
            /// Emits one point per chunk: the chunk's smallest Y, the index where it occurred, and
            /// the X of the chunk's last point.
            /// </summary>
            private void ResampleMin(IList<float> xValues, IList<ushort> yValues, IndexRange fullRange, int resamplingFactor, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // Chunk size is the point count divided by twice the factor; for indices 0..999
                // and factor 100 this gives 1000 / 200 = 5. It relies on the range holding at
                // least 2 × factor points, because a zero chunk size makes the next division
                // throw.
                int discardAmount = (lastIndex - firstIndex + 1) / (2 * resamplingFactor);

                // With the numbers above, 1000 / 5 = 200 chunks, which presizes the output.
                int resampleSize = (lastIndex - firstIndex + 1) / discardAmount;
                pointSeries.Capacity = resampleSize;

                // Seeded with MaxValue so that the first value of each chunk always replaces it.
                double yMin = double.MaxValue;

                var yValuesUnsafe = yValues.ToUncheckedList();

                // Stays -1 only until the first point is read, and every point updates it before
                // anything is emitted.
                int resampledXIndex = -1;

                int numberOfAggregations = 0;

                // iterate source pointSeries
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    double yValue = yValuesUnsafe[i];

                    // Select minimum values per group of discardAmount points
                    if (!(yMin < yValue))
                    {
                        // The negated test is true when yValue <= yMin, so on ties the later index
                        // wins; for chunk {3, 1, 1} the index of the second 1 is kept.
                        resampledXIndex = i;
                        yMin = yValue;
                    }

                    // Resample into destination series
                    if (++numberOfAggregations >= discardAmount)
                    {
                        // X is taken at the chunk's last index i rather than at the minimum's
                        // index; category data uses the index itself as X.
                        var resampledX = isCategoryData ? (double)i : FloatToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, resampledXIndex, resampledX, yMin);
                        // Resets for the next chunk. Leftover points that never fill a chunk are
                        // not emitted, so 1003 points with chunk size 5 drop the final 3.
                        yMin = double.MaxValue;
                        numberOfAggregations = 0;
                    }
                }
            }

            /// <summary>
            /// Emits one point per chunk at the chunk's last index, with Y halfway between the
            /// chunk's max and min; for chunk {2, 8, 5} that is 0.5 × (8 + 2) = 5.
            /// </summary>
            private void ResampleMid(IList<float> xValues, IList<ushort> yValues, IndexRange fullRange, int resamplingFactor, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // number of points in each chunk. Max and min are taken for each chunk, so each one needs half of the width.
                int discardAmount = (lastIndex - firstIndex + 1) / (2 * resamplingFactor);

                // resampleSize is the number of chunks.
                int resampleSize = (lastIndex - firstIndex + 1) / discardAmount;
                pointSeries.Capacity = resampleSize;

                // MinValue and MaxValue seeds make the first value of each chunk become both the
                // max and the min.
                double yMax = double.MinValue;
                double yMin = double.MaxValue;

                var yValuesUnsafe = yValues.ToUncheckedList();

                int numberOfAggregations = 0;

                // iterate source pointSeries
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    // find corresponding value
                    double yValue = yValuesUnsafe[i];

                    // Running max and min are kept together so that one pass over the chunk gives
                    // both extremes.
                    yMax = yMax > yValue ? yMax : yValue;
                    yMin = yMin < yValue ? yMin : yValue;

                    // Resample into destination series
                    if (++numberOfAggregations >= discardAmount)
                    {
                        var resampledX = isCategoryData ? (double) i : FloatToDouble(xValues[i]);
                        // The sum is formed in double, so even two values of 65535 add without
                        // overflow before halving.
                        PointSeriesExtensions.AddPoint(pointSeries, i, resampledX, 0.5*(yMax + yMin));
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        numberOfAggregations = 0;
                    }
                }

            }

            /// <summary>
            /// Sets up the X window and capacity, then lets the shared core do the bucketing; it
            /// returns the same series it was given.
            /// </summary>
            private IPointSeries ResampleWithUnevenSpacing(IList<float> xValues, IList<ushort> yValues, IndexRange fullRange, int resamplingFactor, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double visibleMin;
                double visibleMax; 
                // The X window defaults to the data's end points unless a value-based visible
                // range is supplied.
                GetXRange(xValues, fullRange, visibleRange, out visibleMin, out visibleMax);

                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // Room for a min and a max per unit of factor plus one extra; factor 100 reserves
                // 201 points.
                pointSeries.Capacity = resamplingFactor * 2 + 1;

                // The core receives the index bounds, the X window and the factor, and fills
                // pointSeries directly.
                ResampleWithUnevenSpacingCore(xValues, yValues, pointSeries, firstIndex, lastIndex, visibleMin, visibleMax, resamplingFactor, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Gets the visible min/max as doubles
            /// </summary>
            private void GetXRange(IList<float> xValues, IndexRange fullRange, IRange visibleRange, out double visibleMin, out double visibleMax)
            {
                // Defaults to the X values at the first and last indices of the range.
                visibleMin = FloatToDouble(xValues[fullRange.Min]);
                visibleMax = FloatToDouble(xValues[fullRange.Max]);

                // An IndexRange is skipped because its bounds are point indices, not X values; any
                // other range overrides the defaults.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    visibleMin = visibleRange.Min.ToDouble();
                    visibleMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans points while X stays within xMax, tracking the Y min/max and their indices, and stops where Y switches between NaN and non-NaN.
            /// </summary>
            /// <returns>True if the scanned run does not consist of NaN values</returns>
            private static unsafe bool ScanNaNBoundariesUnsafe(float* xPtr, ushort* yPtr, int index, int maxCount, double xMax, out double yMin, out double yMax, out int minIndex, out int maxIndex, out int pointsCount)
            {
                pointsCount = 0;
                minIndex = maxIndex = index;

                // The first point is read before the loop, so the caller must pass a valid pointer
                // pair and maxCount of at least 1.
                double xValue = FloatToDouble(*xPtr);
                double yValue = UShortToDouble(*yPtr);

                // Seeding both extremes with the first value means the first iteration sets
                // minIndex and maxIndex to the starting index.
                yMin = yMax = yValue;

                bool isNaN = false;
                bool hasMore = true;

                // The scan ends when X passes xMax, when maxCount points have been taken, or when
                // the NaN state of Y flips.
                while (xValue <= xMax && hasMore)
                {
                    // A widened ushort is never NaN, so for this type every run counts as non-NaN.
                    bool yIsNaN = double.IsNaN(yValue);
                    if (pointsCount == 0)
                    {
                        // The first point decides whether this run is a NaN run or a value run.
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        // Breaks before counting, so the point that changes the NaN state is left
                        // for the next scan and pointsCount excludes it.
                        break;
                    }

                    // Using <= and >= moves the indices to the latest point on ties; for Y {4, 4}
                    // both indices end on the second point.
                    if (yValue <= yMin)
                    {
                        minIndex = index;
                        yMin = yValue;
                    }

                    if (yValue >= yMax)
                    {
                        maxIndex = index;
                        yMax = yValue;
                    }

                    index++;
                    pointsCount++;
                    // Checking the count before advancing keeps the pointers from moving past
                    // maxCount points.
                    hasMore = pointsCount < maxCount;

                    if (hasMore)
                    {
                        // The pointers advance in step, so X and Y always refer to the same
                        // sample.
                        xValue = FloatToDouble(*(++xPtr));
                        yValue = UShortToDouble(*(++yPtr));
                    }
                }

                // True means the scanned run held values rather than NaNs.
                return !isNaN;
            }

            /// <summary>
            /// Widening float to double is exact, so X values keep their precision.
            /// </summary>
            private static double FloatToDouble(float value)
            {
                return value;
            }

            private static double UShortToDouble(ushort value)
            {
                return value;
            }
        }

        private partial class FloatByteResampler : PointResamplerBase<float, byte>
        {
            /// <summary>
            /// Unlike SingleUInt16Resampler, this class does its own mode dispatch instead of going
            /// through ResampleByMode.
            /// </summary>
            public sealed override void Execute(IList<float> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var fullIndexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The output is emptied first, so every path below, including full detail, writes
                // into an empty series.
                pointSeries.Clear(false);

                // If resampling is not required, we use full detail
                if (!PointResamplerBase.ShouldResample(resamplingMode, fullIndexRange, viewportWidth))
                {
                    // Returns early with every point in the range when ShouldResample reports that
                    // the range does not need reducing.
                    ResampleFullDetail(xValues, yValues, fullIndexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Last safety check when resamplingMode.Auto is passed-in
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data uses the MinMax resampler
                    if (resamplingParams.IsCategoryData)
                    {
                        // For Auto, category data takes precedence over the sorted and spacing
                        // checks.
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        // Unsorted data is not resampled
                        if (!resamplingParams.IsSortedData)
                        {
                            // Unsorted X cannot be bucketed by position, so Auto falls back to
                            // keeping every point.
                            resamplingMode = ResamplingMode.None;
                        }
                        // For Continuous Data Spacing, we can use the default resampler
                        else if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        // Otherwise we have to resample with Uneven Spacing
                        else
                        {
                            // Sorted but unevenly spaced X goes to the X-window resampler rather
                            // than fixed index chunks.
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }
                }

                // A mode value without a case here leaves the series cleared and empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        ResampleFullDetail(xValues, yValues, fullIndexRange, false, pointSeries);
                        break;

                    case ResamplingMode.MinMax:
                        // The last argument separates MinMax (false) from MinOrMax (true); both
                        // use the same routine.
                        ResampleMinMax(xValues, yValues, fullIndexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, fullIndexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, fullIndexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                        
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, fullIndexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, fullIndexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleWithUnevenSpacing(xValues, yValues, fullIndexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Mirror image of ResampleMin: it emits the chunk's largest Y, the index where it
            /// occurred, and the X of the chunk's last point.
            /// </summary>
            private void ResampleMax(IList<float> xValues, IList<byte> yValues, IndexRange fullRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // The chunk size follows the same rule as ResampleMin; 600 points at width 100
                // gives chunks of 600 / 200 = 3.
                int discardAmount = (lastIndex - firstIndex + 1) / (2 * viewportWidth);

                int resampleSize = (lastIndex - firstIndex + 1) / discardAmount;
                pointSeries.Capacity = resampleSize;

                double yMax = double.MinValue;

                int resampledXIndex = -1;

                var yValuesUnsafe = yValues.ToUncheckedList();

                int numberOfAggregations = 0;

                // iterate source pointSeries
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    double yValue = yValuesUnsafe[i];

                    // Select maximum values per group of discardAmount points
                    if (!(yMax > yValue))
                    {
                        // The negated test is true when yValue >= yMax, so the latest maximum on a
                        // tie sets the index.
                        resampledXIndex = i;
                        yMax = yValue;
                    }

                    // Resample into destination series
                    if (++numberOfAggregations >= discardAmount)
                    {
                        // Non-category X comes from ConvertFloat applied to the chunk's last X
                        // value.
                        var resampledX = isCategoryData ? (double)i : ConvertFloat(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, resampledXIndex, resampledX, yMax);
                        // Reset so the next chunk's first byte value always becomes its maximum.
                        yMax = double.MinValue;
                        numberOfAggregations = 0;
                    }
                }
            }

            private void ResampleMin(IList<float> xValues, IList<byte> yValues, IndexRange fullRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // The range must hold at least 2 × viewportWidth points, or the chunk size is zero
                // and the next division throws.
                int discardAmount = (lastIndex - firstIndex + 1) / (2 * viewportWidth);

                int resampleSize = (lastIndex - firstIndex + 1) / discardAmount;
                pointSeries.Capacity = resampleSize;

                double yMin = double.MaxValue;

                int resampledXIndex = -1;

                var yValuesUnsafe = yValues.ToUncheckedList();

                int numberOfAggregations = 0;

                // iterate source pointSeries
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    double yValue = yValuesUnsafe[i];

                    // Select minimum values per group of discardAmount points
                    if (!(yMin < yValue))
                    {
                        // Ties move the index to the later point, because the test passes when
                        // yValue <= yMin.
                        resampledXIndex = i;
                        yMin = yValue;
                    }

                    // Resample into destination series
                    if (++numberOfAggregations >= discardAmount)
                    {
                        var resampledX = isCategoryData ? (double)i : ConvertFloat(xValues[i]);
                        // The output point pairs the minimum's own index with the X value of the
                        // chunk's end.
                        PointSeriesExtensions.AddPoint(pointSeries, resampledXIndex, resampledX, yMin);
                        yMin = double.MaxValue;
                        numberOfAggregations = 0;
                    }
                }
            }

            private void ResampleMid(IList<float> xValues, IList<byte> yValues, IndexRange fullRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // Same chunking as Min and Max, so all three modes produce the same number of
                // output points.
                int discardAmount = (lastIndex - firstIndex + 1) / (2 * viewportWidth);

                int resampleSize = (lastIndex - firstIndex + 1) / discardAmount;
                pointSeries.Capacity = resampleSize;

                double yMax = double.MinValue;
                double yMin = double.MaxValue;

                var yValuesUnsafe = yValues.ToUncheckedList();

                int numberOfAggregations = 0;

                // iterate source pointSeries
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    double yValue = yValuesUnsafe[i];

                    yMin = yMin < yValue ? yMin : yValue;
                    yMax = yMax > yValue ? yMax : yValue;

                    // Resample into destination series
                    if (++numberOfAggregations >= discardAmount)
                    {
                        var resampledX = isCategoryData ? (double)i : ConvertFloat(xValues[i]);
                        // Byte values halve exactly in double; a chunk holding 10 and 250 yields
                        // 0.5 × (250 + 10) = 130.
                        PointSeriesExtensions.AddPoint(pointSeries, i, resampledX, 0.5 * (yMax + yMin));
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        numberOfAggregations = 0;
                    }
                }
            }

            private IPointSeries ResampleWithUnevenSpacing(IList<float> xValues, IList<byte> yValues, IndexRange fullRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double visibleMin;
                double visibleMax; 
                GetXRange(xValues, fullRange, visibleRange, out visibleMin, out visibleMax);

                int lastIndex = fullRange.Max;
                int firstIndex = fullRange.Min;

                // Reserves two points per pixel plus one; width 300 gives 601.
                pointSeries.Capacity = viewportWidth * 2 + 1;

                // The uneven-spacing core uses the pixel width to split the X window [visibleMin,
                // visibleMax].
                ResampleWithUnevenSpacingCore(xValues, yValues, pointSeries, firstIndex, lastIndex, visibleMin, visibleMax, viewportWidth, isCategoryData);
              
                return pointSeries;
            }

            /// <summary>
            /// Gets the visible min/max as doubles
            /// </summary>
            private void GetXRange(IList<float> xValues, IndexRange fullRange, IRange visibleRange, out double visibleMin, out double visibleMax)
            {
                // The end points of the index range are the fallback window when no value-based
                // visible range is given.
                visibleMin = ConvertFloat(xValues[fullRange.Min]);
                visibleMax = ConvertFloat(xValues[fullRange.Max]);

                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    visibleMin = visibleRange.Min.ToDouble();
                    visibleMax = visibleRange.Max.ToDouble();
                }
            }
        }
    }
}
