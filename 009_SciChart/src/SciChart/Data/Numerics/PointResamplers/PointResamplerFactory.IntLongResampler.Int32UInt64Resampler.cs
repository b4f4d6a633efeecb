using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using ResamplingMode=SciChart.Data.Numerics.PointResamplers.ResamplingMode;


namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// For internal use only - Never instantiate this class directly.
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class IntLongResampler : PointResamplerBase<int, long>
        {            
            private void ResampleMin(IList<int> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int lowerBound = pointRange.Min;
                int upperBound = pointRange.Max;
                int totalPoints = upperBound - lowerBound + 1;
                int targetPoints = 2 * viewportWidth;

                // Points per bucket. For example 10,000 points on an 800 pixel viewport give 10000
                // / 1600 = 6. Integer division gives zero when there are fewer points than 2 *
                // viewportWidth, and the next line then divides by zero, so this path relies on
                // ShouldResample having rejected small ranges.
                int pointInterval = totalPoints / targetPoints;
                // Number of full buckets, used only to size the output. With 10,000 points and an
                // interval of 6 this is 1666. Trailing points that do not fill a bucket are never
                // emitted.
                int stride = totalPoints / pointInterval; // Reduced
                
                double yMin = double.MaxValue;
                int insertIndex = -1;

                // Use this trick to get faster array indexing on a T[] without using unsafe pointers
                long[] yArray = yValues.ToUncheckedList();
             
                pointSeries.Capacity = stride; // Pre-Allocate performance optimization

                for (int i = lowerBound, j = 0; i <= upperBound; i++)
                {
                    // Test for new Y-Min, keep track of its index
                    double y = yArray[i];

                    // The <= comparison keeps the index of the last point with the smallest Y, and
                    // that index is stored with the output point.
                    if (y <= yMin)
                    {
                        insertIndex = i;
                        yMin = y;
                    }

                    if (++j == pointInterval)
                    {
                        // Category data is plotted by index, so the bucket's last index becomes X.
                        // Otherwise the X of the bucket's last point is used, not the X of the
                        // minimum.
                        double x = isCategoryData ? i : xValues[i];
                        // Got a point at the end of stride interval, insert the min
                        PointSeriesExtensions.AddPoint(pointSeries, insertIndex, x, yMin);
                        // Resetting to MaxValue makes the first point of the next bucket always
                        // replace the minimum.
                        yMin = double.MaxValue;

                        j = 0;
                    }
                }                
            } 

            private void ResampleMinMax(IList<int> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {                
                int lowerBound = pointRange.Min;
                int upperBound = pointRange.Max;
                int totalPoints = upperBound - lowerBound + 1;
                int targetPoints = 2 * viewportWidth;

                // Same bucket sizing as ResampleMin. Fewer points than 2 * viewportWidth leave
                // this at zero.
                int pointInterval = totalPoints / targetPoints;
                int stride = totalPoints / pointInterval; // Usable number of resamples

                double yMax = double.MinValue;
                double yMin = double.MaxValue;

                // Use this trick to get faster array indexing on a T[] without using unsafe pointers
                long[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = stride; // Pre-allocate performance optimization

                for (int i = lowerBound, j = 0; i <= upperBound; i++)
                {
                    // Convert the source value to a double for comparison
                    var y = (double)yArray[i];

                    // Compare min and max values to the stored value
                    yMin = y < yMin ? y : yMin;
                    yMax = y > yMax ? y : yMax;

                    // Update the stride
                    if (++j == pointInterval)
                    {
                        var x = (isCategoryData ? i : xValues[i]);
                        // Output the middle of min and max values
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (yMax + yMin));

                        // reset variables
                        yMax = double.MinValue;
                        yMin = double.MaxValue;

                        // Reset the stride
                        j = 0;
                    }
                }
            }

            private IPointSeries ResampleWithRange(IList<int> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange pointViewRange, IPointSeries pointSeries)
            {
                // Get XRange
                double xMax, xMin;
                GetRangeValues(xValues, pointRange, pointViewRange, out xMin, out xMax);

                int maxXIndex = pointRange.Max;
                int minXIndex = pointRange.Min;
                
                // Two samples per pixel plus one, used as the capacity for the uneven path.
                int totalPoints = 2 * viewportWidth + 1;

                pointSeries.Capacity = totalPoints;

                // Splits by X position rather than by count. xMin and xMax come from the visible
                // range when one is given.
                ZipUnevenXWithGaps(xValues, yValues, pointSeries, minXIndex, maxXIndex, xMin, xMax, viewportWidth, isCategoryData);
                
                return pointSeries;
            }

            private void GetRangeValues(IList<int> xValues, IndexRange pointRange, IRange pointViewRange, out double xMin, out double xMax)
            {
                xMin = ToDouble(xValues[pointRange.Min]);
                xMax = ToDouble(xValues[pointRange.Max]);

                // A missing view range, or one that is only an index range, gives no X limits, so
                // the first and last X in pointRange are used instead.
                if (pointViewRange == null || pointViewRange is IndexRange)
                {
                    return;
                }

                // A real visible X range overrides the data bounds. It can therefore be narrower
                // or wider than the data in pointRange.
                xMin = pointViewRange.Min.ToDouble();
                xMax = pointViewRange.Max.ToDouble();
            }

            /// <summary>
            /// Walks one pixel's bucket of points through raw pointers, from the current position
            /// while X stays at or below targetX, and reports the lowest and highest Y with their
            /// source indices. The caller must guarantee at least one readable point, because the
            /// first X and Y are read before any bound check.
            /// </summary>
            private static unsafe bool ScanBucketExtremes(int* pXIntArray, long* pYLongArray, int start, int totalAvailablePoints, double targetX, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointsUsedForThisPixel)
            {
                double xCurrent, yCurrent;
                bool nanSeen = false, hasMorePoints, isNAN;

                // Keep track of actual number of points used to compute this split.
                pointsUsedForThisPixel = 0;

                // We'll need these two and will figure it out as we compute the min/max for this split.
                minIndex = maxIndex = start;

                // Load the current values pointed to.
                xCurrent = ToDouble(*pXIntArray);
                yCurrent = ToDouble(*pYLongArray);
                minY = maxY = yCurrent;

                hasMorePoints = true;

                // This loop will run until we find an x in the split that's greater than the target x (i.e., the x of this pixel),
                // or until we have sampled the number of total available points. This keeps us from overrunning 
                // the region of x's that this pixel is accountable for.
                while (xCurrent <= targetX && hasMorePoints)
                {
                    // Check if current value is a NaN
                    isNAN = double.IsNaN(yCurrent);
                    // The first point of the bucket decides whether this bucket is a NaN run or a
                    // value run, so gaps and real values are never merged into one output point.
                    if (pointsUsedForThisPixel == 0)
                    {
                        nanSeen = isNAN;
                    }
                    else if (nanSeen != isNAN) // We have an artifact
                    {
                        // A switch between NaN and non-NaN ends the bucket early; the next call
                        // starts at the point that broke the run, so no point is skipped.
                        break; // Bail out
                    }
                    
                    // Uses <= so that among equal minimums the latest index wins.
                    if (yCurrent <= minY)
                    {
                        minIndex = start;
                        minY = yCurrent;
                    }

                    // Uses >= so that among equal maximums the latest index wins.
                    if (yCurrent >= maxY)
                    {
                        maxIndex = start;
                        maxY = yCurrent;
                    }

                    start++;
                    pointsUsedForThisPixel++;

                    // Stops after totalAvailablePoints so the pointers never advance past the last
                    // point the caller allowed, even when every remaining X is at or below
                    // targetX.
                    hasMorePoints = pointsUsedForThisPixel < totalAvailablePoints;
                    if (hasMorePoints)
                    {
                        xCurrent = ToDouble(*(++pXIntArray));
                        yCurrent = ToDouble(*(++pYLongArray));
                    }
                }

                // False means the bucket held only NaN values, so minY and maxY are NaN and
                // should be treated as a gap.
                return !nanSeen;
            }           

            private static double ToDouble(int o)
            {
                return o;
            }

            private static double ToDouble(long o)
            {
                return o;
            }
        }

        private partial class Int32UInt64Resampler : PointResamplerBase<int, ulong>
        {
            public override sealed void Execute(IList<int> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;  

                // Ensure backing array is cleared
                pointSeries.Clear(false);
                
                // Ranges too small to resample are only copied through Decimate. This also keeps
                // the bucket size from being zero in the methods below.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    Decimate(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto chooses a mode. Category data is evenly spaced by index, so MinMax applies.
                // Unsorted X cannot be bucketed, so no resampling is done. Sorted but uneven X is
                // bucketed by X position.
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
                        DecimateMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false); 
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries); 
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax uses the same routine as MinMax, with the flag set to true.
                        DecimateMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Category flag is always false here, even for category data.
                        Decimate(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            private void ResampleMax(IList<int> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get indicies for min and max items
                int lowerBound = pointRange.Min;
                int upperBound = pointRange.Max;
                int totalPoints = upperBound - lowerBound + 1;
                int targetPoints = 2 * viewportWidth;

                // Same bucket arithmetic as in the other count-based modes: a zero interval makes
                // the next line divide by zero.
                int pointInterval = totalPoints/targetPoints;
                int stride = totalPoints/pointInterval; // reduced

                // Use this trick to get faster array indexing on a T[] without using unsafe pointers
                ulong[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = stride; // Pre-Allocate performance optimization

                double yMax = double.MinValue;
                var insertIndex = -1;

                for (int i = lowerBound, j = 0; i <= upperBound; i++)
                {
                    // Get y value
                    var y = (double)yArray[i];

                    // We got a max value in the range, store the index
                    if (y >= yMax)
                    {
                        insertIndex = i;
                        yMax = y;
                    }

                    if (++j == pointInterval)
                    {
                        // Got a point at the end of stride interval, insert the max
                        var x = isCategoryData ? i : xValues[i];
                        PointSeriesExtensions.AddPoint(pointSeries, insertIndex, x, yMax);

                        // Resetting to MinValue makes the first point of the next bucket always
                        // become the maximum.
                        yMax = double.MinValue;

                        j = 0;
                    }
                }                
             }

            private void ResampleMin(IList<int> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get indicies for min and max items
                int lowerBound = pointRange.Min;
                int upperBound = pointRange.Max;
                int totalPoints = upperBound - lowerBound + 1;
                int targetPoints = 2 * viewportWidth;

                int pointInterval = totalPoints / targetPoints;
                int stride = totalPoints / pointInterval; // Usable number of resamples

                // Use this trick to get faster array indexing on a T[] without using unsafe pointers
                ulong[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = stride; // Pre-Allocate performance optimization

                double yMin = double.MaxValue;
                int insertIndex = -1;

                for (int i = lowerBound, j = 0; i <= upperBound; i++)
                {
                    // Get y value
                    var y = (double)yArray[i];

                    // We got a min value in the range, store the index
                    if (y <= yMin)
                    {
                        insertIndex = i;
                        yMin = y;
                    }

                    if (++j == pointInterval)
                    {
                        // Got a point at the end of stride interval, insert the min
                        var x = isCategoryData ? i : xValues[i];
                        PointSeriesExtensions.AddPoint(pointSeries, insertIndex, x, yMin);

                        yMin = double.MaxValue;

                        j = 0;
                    }
                }
            }

            private void ResampleMid(IList<int> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get indicies for min and max items
                int lowerBound = pointRange.Min;
                int upperBound = pointRange.Max;
                int totalPoints = upperBound - lowerBound + 1;
                int targetPoints = 2 * viewportWidth;

                int pointInterval = totalPoints / targetPoints;
                int stride = totalPoints / pointInterval; // Usable number of resamples

                pointSeries.Capacity = stride; // Pre-Allocate performance optimization

                double yMin = double.MaxValue;
                double yMax = double.MinValue;

                // Use this trick to get faster array indexing on a T[] without using unsafe pointers
                ulong[] yArray = yValues.ToUncheckedList();

                for (int i = lowerBound, j = 0; i <= upperBound; i++)
                {
                    var y = (double)yArray[i];

                    yMin = y < yMin ? y : yMin;
                    yMax = y > yMax ? y : yMax;

                    if (++j == pointInterval)
                    {
                        // Get x value
                        var x = isCategoryData ? i : xValues[i];

                        // Got a point at the end of stride interval, insert the middle of min and max
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (yMax + yMin));

                        // reset variables
                        yMin = double.MaxValue;
                        yMax = double.MinValue;

                        // Reset stride
                        j = 0;
                    }
                }
            }

            private IPointSeries ResampleUnevenMinMax(IList<int> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange pointViewRange, IPointSeries pointSeries)
            {
                // Get XRange
                double xMax, xMin;
                // When a visible range is given, the X limits come from it rather than from the
                // data.
                GetRangeValues(xValues, pointRange, pointViewRange, out xMin, out xMax);

                int maxXIndex = pointRange.Max;
                int minXIndex = pointRange.Min;

                int totalPoints = 2 * viewportWidth + 1;
                pointSeries.Capacity = totalPoints;

                ZipUnevenXWithGaps(xValues, yValues, pointSeries, minXIndex, maxXIndex, xMin, xMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            private void GetRangeValues(IList<int> xValues, IndexRange pointRange, IRange pointViewRange, out double xMin, out double xMax)
            {
                xMin = xValues[pointRange.Min];

                xMax = xValues[pointRange.Max];

                // Without a real X view range, the first and last X of pointRange bound the
                // buckets.
                if (pointViewRange == null || pointViewRange is IndexRange)
                {
                    return;
                }

                {
                    xMin = pointViewRange.Min.ToDouble();
                    xMax = pointViewRange.Max.ToDouble();
                }
            }
        }
    }
}
