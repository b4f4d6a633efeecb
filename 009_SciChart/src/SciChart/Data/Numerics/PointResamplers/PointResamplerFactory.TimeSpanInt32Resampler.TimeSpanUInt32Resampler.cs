using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Nested Classes

        /// <summary>
        /// The descendant of PointResamplerBase class for TimeSpan (x-coordinates) and Int (y-coordinates) pairs.
        /// </summary>
        private partial class TimeSpanInt32Resampler : PointResamplerBase<TimeSpan, int>
        {
            #region Private Functions
            
            private IPointSeries ResampleIndexed(IList<TimeSpan> xValues, IList<int> yValues, IndexRange pointRange, 
                                                 int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries resampledValues)
            {
                double xMin, xMax;
                this.GetDataRange(xValues, pointRange, visibleRange, out xMin, out xMax);

                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                // The limit is two points (min and max) per pixel plus one. For example, a width
                // of 500 gives 1001.
                resampledValues.Capacity = viewportWidth * 2 + 1;

                ResampleRange(xValues, yValues, resampledValues, minIndex, maxIndex, xMin, xMax, viewportWidth, isCategoryData);
                return resampledValues;
            }

            private void GetDataRange(IList<TimeSpan> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // The x-values are compared as tick counts. For example, one second is 10,000,000
                // ticks.
                double xCoordinate = TimeSpanToDouble(xValues[pointRange.Min]);
                xMin = xCoordinate;

                xCoordinate = TimeSpanToDouble(xValues[pointRange.Max]);
                xMax = xCoordinate;

                // An IndexRange holds indices, not x-values, so it cannot bound the data in x. Any
                // other visible range replaces the first and last data x-values.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    // Override xMin, xMax
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Finds the minimum and maximum y-values in a bucket of points that starts at the given pointers.
            /// </summary>
            /// <param name="xValues">The pointer to x-coordinates (TimeSpans)</param>
            /// <param name="yValues">The pointer to y-coordinates (Ints)</param>
            /// <param name="index">The index of the first point in the bucket</param>
            /// <param name="bucketSize">The maximum count of points in the bucket</param>
            /// <param name="xMax">The right boundary for x-coordinates</param>
            /// <param name="minY">The minimum y-value in the bucket</param>
            /// <param name="maxY">The maximum y-value in the bucket</param>
            /// <param name="minIndex">The index of point with minimum y-value in the bucket</param>
            /// <param name="maxIndex">The index of point with maximum y-value in the bucket</param>
            /// <param name="pointsInBucket">The count of points taken into the bucket</param>
            /// <returns>bool (true - if the y-values of the bucket are not NaN)</returns>
            private static unsafe bool FindExtremesInBucket(TimeSpan* xValues, int* yValues, int index, int bucketSize,
                double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointsInBucket)
            {
                pointsInBucket = 0;
                maxIndex = minIndex = index;
                double x = TimeSpanToDouble(*xValues);
                double y = Int32ToDouble(*yValues);
                maxY = minY = y;
                bool isNaN = false;
                bool hasMorePoints = true;

                // The single & evaluates both operands, so the loop stops at the first x beyond
                // xMax or once bucketSize points have been taken. Only the first element is read
                // unconditionally, so the caller must point at least one valid element.
                while (x <= xMax & hasMorePoints)
                {
                    // a bucket holds either NaN values only or non-NaN values only
                    bool yIsNaN = double.IsNaN(y);
                    // The first point fixes whether this bucket is a NaN bucket. A change of NaN
                    // state ends the bucket early without consuming that point.
                    if (pointsInBucket == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    // The <= and >= comparisons let a later equal value take over, so on ties
                    // minIndex and maxIndex are the last such point. The first point always sets
                    // both, because minY and maxY start at its value.
                    if (y <= minY)
                    {
                        // found a minimum value
                        minIndex = index;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        // found a maximum value
                        maxIndex = index;
                        maxY = y;
                    }

                    index++;
                    pointsInBucket++;
                    hasMorePoints = pointsInBucket < bucketSize;
                    if (hasMorePoints)
                    {
                        // The next element is read only while hasMorePoints is true, so at most
                        // bucketSize elements are read from the starting pointers.
                        x = TimeSpanToDouble(*++xValues);
                        y = Int32ToDouble(*++yValues);
                    }
                }
                // True means the bucket holds real values. The caller can then emit the min and
                // max points instead of a gap.
                return !isNaN;
            }

            private static double TimeSpanToDouble(TimeSpan timeSpan)
            {
                // Tick counts up to 2^53 convert to double exactly. Larger spans lose low-order
                // ticks.
                return timeSpan.Ticks;
            }

            private static double Int32ToDouble(int v)
            {
                return v;
            }

            #endregion
        }


        /// <summary>
        /// The descendant of PointResamplerBase class for TimeSpan (x-coordinates) and uint (y-coordinates) pairs.
        /// </summary>
        private partial class TimeSpanUInt32Resampler : PointResamplerBase<TimeSpan, uint>
        {
            #region Public Functions

            /// <summary>
            /// Called internally by <see cref="PointResamplerBase{TXValues,TYValues}.Execute"/> to perform actual resampling implementation.
            /// </summary>
            /// <param name="xValues">The x-values coordinates to perform resampling on.</param>
            /// <param name="yValues">The y-values coordinates to perform resampling on.</param>
            /// <param name="resamplingParams">The params used for Resampling</param>
            /// <param name="resamplingMode">The <see cref="ResamplingMode" /> to use</param>
            /// <param name="pointSeries">This function should fully populate the <see cref="IPointSeries" /> and return it.</param>
            public override sealed void Execute(IList<TimeSpan> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewPortWidth = resamplingParams.ViewportWidth;

                // The series is emptied first so that both the copy path and the resampling paths
                // start from no points.
                pointSeries.Clear(false);

                // Copy the points unchanged if no resampling is needed
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewPortWidth))
                {
                    CopyXYValuesToResampledValues(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // If forced to Auto, determine the resampling mode based on the data
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data is drawn at its indices, which are evenly spaced, so plain
                    // MinMax always fits it.
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
                            // Only sorted x-values can be cut into x-buckets. Even spacing allows
                            // fixed-size chunks, while uneven spacing needs buckets sized by
                            // x-range.
                            if (resamplingParams.IsEvenlySpacedData)
                            {
                                resamplingMode = ResamplingMode.MinMax;
                            }
                            else
                            {
                                resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                            }
                        }
                        else
                        {
                            // Unsorted x-values cannot be bucketed by position, so they are copied
                            // unchanged.
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        DecimateOriginalPointsToFitMinMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax goes through the same routine as MinMax, with the last argument
                        // set to true.
                        DecimateOriginalPointsToFitMinMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Here false is passed for the category flag, so points are copied with
                        // their own x-values.
                        CopyXYValuesToResampledValues(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            #endregion

            #region Private Functions

            private void ResampleMax(IList<TimeSpan> xValues, IList<uint> yValues, 
                IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries resampledValues)
            {
                // The range is cut into two chunks per pixel, with integer division for the chunk
                // size. For example, 10,000 points over 1000 pixels gives 2000 chunks of 5 points.
                // With 10,003 points, the last 3 fill no whole chunk and emit nothing.
                int count = pointRange.Max - pointRange.Min + 1, realChunksCount = 2 * viewportWidth;
                int numberOfPointsPerChunk = count / realChunksCount;
                int realPoints = count / numberOfPointsPerChunk;

                resampledValues.Capacity = realPoints;

                double maxX = double.MinValue;
                int curChunk = -1;
                // The y-values are read by absolute index from pointRange, so the array must cover
                // pointRange.Max.
                uint[] yValuesData = yValues.ToUncheckedList();
                int pointsInChunk = 0;
                for (int index = pointRange.Min; index <= pointRange.Max; index++)
                {
                    double y = yValuesData[index];
                    // Keep the index of the highest value in the current chunk
                    if (maxX <= y)
                    {
                        curChunk = index;
                        maxX = y;
                    }
                    // If we've reached the end of this chunk, write the point for this chunk and start a new one
                    if ((++pointsInChunk) >= numberOfPointsPerChunk)
                    {
                        // The x position is taken from the chunk's last point, while the stored
                        // index is that of the maximum.
                        double pos = isCategoryData ? index : TimeSpanToDouble(xValues[index]);

                        PointSeriesExtensions.AddPoint(resampledValues, curChunk, pos, maxX);
                        // The running maximum is reset here, but curChunk is not. It is
                        // overwritten by the first point of the next chunk, because any value is
                        // >= double.MinValue.
                        maxX = double.MinValue;

                        pointsInChunk = 0;
                    }
                }
            }

            private void ResampleMin(IList<TimeSpan> xValues, IList<uint> yValues, 
                IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries resampledValues)
            {
                int count = pointRange.Max - pointRange.Min + 1;
                int realChunksCount = 2 * viewportWidth;
                int numberOfPointsPerChunk = count / realChunksCount;
                int realPoints = count / numberOfPointsPerChunk;

                resampledValues.Capacity = realPoints;

                double minX = double.MaxValue;
                int curChunk = -1;
                uint[] yValuesData = yValues.ToUncheckedList();
                int pointsInChunk = 0;
                for (int index = pointRange.Min; index <= pointRange.Max; index++)
                {
                    double y = yValuesData[index];

                    // Keep the index of the lowest value in the current chunk
                    if (minX >= y)
                    {
                        minX = y;
                        curChunk = index;
                    }

                    // If we've reached the end of this chunk, write the point for this chunk and start a new one
                    if ((++pointsInChunk) >= numberOfPointsPerChunk)
                    {
                        // The position comes from the chunk's last point, not from the point that
                        // held the minimum.
                        double pos = isCategoryData ? index : TimeSpanToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(resampledValues, curChunk, pos, minX);

                        // Resetting to double.MaxValue makes the next chunk's first point become
                        // its starting minimum.
                        minX = double.MaxValue;

                        pointsInChunk = 0;
                    }
                }
            }

            private void ResampleMid(IList<TimeSpan> xValues, IList<uint> yValues, 
                IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries resampledValues)
            {
                int count = pointRange.Max - pointRange.Min + 1;
                int realChunksCount = 2 * viewportWidth;
                int numberOfPointsPerChunk = count / realChunksCount;
                int realPoints = count / numberOfPointsPerChunk;

                resampledValues.Capacity = realPoints;

                double minX = double.MaxValue;
                double maxX = double.MinValue;
                uint[] yValuesData = yValues.ToUncheckedList();
                int pointsInChunk = 0;
                for (int index = pointRange.Min; index <= pointRange.Max; index++)
                {
                    double y = yValuesData[index];

                    // Find the min/max
                    minX = Math.Min(minX, y);
                    maxX = Math.Max(maxX, y);

                    // If we've reached the end of this chunk, write the point for this chunk and start a new one
                    if ((++pointsInChunk) >= numberOfPointsPerChunk)
                    {
                        double pos = isCategoryData ? index : TimeSpanToDouble(xValues[index]);
                        // The emitted value is the midpoint of the chunk's y-extremes and need not
                        // match any real point. For example, min 10 and max 30 give 20. The index
                        // and position are those of the chunk's last point.
                        PointSeriesExtensions.AddPoint(resampledValues, index, pos, 0.5 * (maxX + minX));

                        // Both extremes are reset so chunks never share values.
                        minX = double.MaxValue;
                        maxX = double.MinValue;
                        pointsInChunk = 0;
                    }
                }
            }

            /// <summary>
            /// The min/max resampling function with uneven spacing
            /// </summary>
            /// <param name="xValues">IList of x-coordinates (TimeSpans)</param>
            /// <param name="yValues">IList of y-coordinates (UInts)</param>
            /// <param name="pointRange">The range of points to resample</param>
            /// <param name="viewportWidth">The visible width of the viewport</param>
            /// <param name="isCategoryData">Whether the indices are used as x-values</param>
            /// <param name="visibleRange">The visible range of the x-axis</param>
            /// <param name="resampledValues">The IPointSeries that should be filled with resampled data</param>
            /// <returns>The IPointSeries that is filled with resampled data</returns>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<TimeSpan> xValues, IList<uint> yValues,
                IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries resampledValues)
            {
                double xMin, xMax;
                this.GetDataRange(xValues, pointRange, visibleRange, out xMin, out xMax);

                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                // This has the same two-per-pixel limit as the Int32 resampler. For example, a
                // width of 800 gives 1601.
                resampledValues.Capacity = viewportWidth * 2 + 1;

                ResampleRange(xValues, yValues, resampledValues, minIndex, maxIndex, xMin, xMax, viewportWidth, isCategoryData);

                return resampledValues;
            }

            private void GetDataRange(IList<TimeSpan> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                var xCoordinate = TimeSpanToDouble(xValues[pointRange.Min]);
                xMin = xCoordinate;

                xCoordinate = TimeSpanToDouble(xValues[pointRange.Max]);
                xMax = xCoordinate;

                // This follows the same rule as the Int32 version: an index-based visible range is
                // ignored and any other one sets the x-limits.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    // Override xMin, xMax
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Finds the minimum and maximum y-values in a bucket of points that starts at the given pointers.
            /// </summary>
            /// <param name="xValues">The pointer to x-coordinates (TimeSpans)</param>
            /// <param name="yValues">The pointer to y-coordinates (Uints)</param>
            /// <param name="index">The index of the first point in the bucket</param>
            /// <param name="bucketSize">The maximum count of points in the bucket</param>
            /// <param name="xMax">The right boundary for x-coordinates</param>
            /// <param name="minY">The minimum y-value in the bucket</param>
            /// <param name="maxY">The maximum y-value in the bucket</param>
            /// <param name="minIndex">The index of point with minimum y-value in the bucket</param>
            /// <param name="maxIndex">The index of point with maximum y-value in the bucket</param>
            /// <param name="pointsInBucket">The count of points taken into the bucket</param>
            /// <returns>bool (true - if the y-values of the bucket are not NaN)</returns>
            private static unsafe bool FindExtremesInBucket(TimeSpan* xValues, uint* yValues, int index, int bucketSize,
                double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointsInBucket)
            {
                pointsInBucket = 0;
                maxIndex = minIndex = index;
                double x = TimeSpanToDouble(*xValues);
                double y = UInt32ToDouble(*yValues);
                maxY = minY = y;
                bool isNaN = false;
                bool hasMorePoints = true;

                // Non-short-circuit &: the loop ends at the first x past xMax or after bucketSize
                // points.
                while (x <= xMax & hasMorePoints)
                {
                    // a bucket holds either NaN values only or non-NaN values only
                    bool yIsNaN = double.IsNaN(y);
                    if (pointsInBucket == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    // Ties move minIndex and maxIndex to the later point, and the first point sets
                    // both.
                    if (y <= minY)
                    {
                        // found a minimum value
                        minIndex = index;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        // found a maximum value
                        maxIndex = index;
                        maxY = y;
                    }

                    index++;
                    pointsInBucket++;
                    hasMorePoints = pointsInBucket < bucketSize;
                    if (hasMorePoints)
                    {
                        // These pointers advance only while more points are allowed, keeping reads
                        // within bucketSize elements.
                        x = TimeSpanToDouble(*++xValues);
                        y = UInt32ToDouble(*++yValues);
                    }
                }
                return !isNaN;
            }

            private static double TimeSpanToDouble(TimeSpan timeSpan)
            {
                return timeSpan.Ticks;
            }

            private static double UInt32ToDouble(uint v)
            {
                // Every uint value converts to double exactly, so comparisons between y-values
                // keep their order.
                return v;
            }

            #endregion
        }

        #endregion
    }
}
