using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Implementation of <see cref="IPointResamplerFactory" /> that creates the right type of resampler for the given values type
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// PointResampler that Resamples data for type DateTime -> ulong
        /// </summary>
        private partial class DateTimeUInt64Resampler : PointResamplerBase<DateTime, ulong>
        {
            /// <summary>
            /// Performs the resampling, taking into account that the X values may be unevenly spaced
            /// </summary>
            private IPointSeries ResampleUnevenMinMax(IList<DateTime> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                int minViewportIndex = 0;
                int maxViewportIndex = 0;

                int pointSeriesCapacity = 0;
                double minVisibleRangeValue;
                double maxVisibleRangeValue;
                GetAxisBounds(xValues, pointRange, visibleRange, out minVisibleRangeValue, out maxVisibleRangeValue);

                minViewportIndex = pointRange.Min;
                maxViewportIndex = pointRange.Max;

                pointSeriesCapacity = viewportWidth * 2 + 1;       // two output points per pixel column, plus one
                pointSeries.Capacity = pointSeriesCapacity;          // adjust the capacity now if required

                ResampleUnevenBuckets(xValues, yValues, pointSeries, minViewportIndex, maxViewportIndex, minVisibleRangeValue, maxVisibleRangeValue, viewportWidth, isCategoryData);

                return pointSeries;

            }

            /// <summary>
            /// Gets the minimum and maximum X value to resample between. Uses the X values at the ends of the point range,
            /// or the bounds of the visible range if one is passed that is not an <see cref="IndexRange"/>
            /// </summary>
            /// <param name="xValues">The xValues data series</param>
            /// <param name="pointRange"></param>
            /// <param name="visibleRange">The visible range to lookup</param>
            /// <param name="minVisibleRangeValue">An output variable of the minimum visible range</param>
            /// <param name="maxVisibleRangeValue">An output variable of the maximum visible range</param>
            private void GetAxisBounds(IList<DateTime> xValues, IndexRange pointRange, IRange visibleRange, out double minVisibleRangeValue, out double maxVisibleRangeValue)
            {
                minVisibleRangeValue = DateTimeToDouble(xValues[pointRange.Min]);
                maxVisibleRangeValue = DateTimeToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    // Without a usable visible range, the bounds of the point range are used
                    return;
                }

                minVisibleRangeValue = visibleRange.Min.ToDouble();
                maxVisibleRangeValue = visibleRange.Max.ToDouble();
            }
            
            /// <summary>
            /// Scans the input x/y data from the given index while X does not exceed a limit, finding the minimum and maximum Y and their indices
            /// </summary>
            /// <param name="xValues">X values, all of type [DateTime]</param>
            /// <param name="yValues">Y values, all of type [UInt64]</param>
            /// <param name="index">Index of the first point to scan</param>
            /// <param name="maxPointCount">Maximum number of points to scan</param>
            /// <param name="maxXValue">Scanning stops at the first point whose X value exceeds this value</param>
            /// <param name="y0Value">Output Y Value. Minimum value of Y found</param>
            /// <param name="y1Value">Output Y Value. Maximum value of Y found</param>
            /// <param name="index0">Output Index. The index of the minimum Y found</param>
            /// <param name="index1">Output Index. The index of the maximum Y found</param>
            /// <param name="numberOfVisiblePointsProcessed">Output count of the points scanned</param>
            /// <returns>Returns true if the scanned points are not NaN</returns>
            private static unsafe bool ScanForExtremes(
                DateTime* xValues, UInt64* yValues, int index,
                int maxPointCount,
                double maxXValue, 
                out double y0Value, out double y1Value, out int index0, out int index1, out int numberOfVisiblePointsProcessed)
            {
                numberOfVisiblePointsProcessed = 0;

                index0 = index;
                index1 = index;

                double x = DateTimeToDouble(*xValues);
                double y = UInt64ToDouble(*yValues);

                y0Value = y;
                y1Value = y;

                bool isNaNState = false;
                bool hasMorePoints = true;
                while (x <= maxXValue && hasMorePoints)
                {
                    bool isNaN = double.IsNaN(y);

                    if (numberOfVisiblePointsProcessed == 0)
                    {
                        isNaNState = isNaN;
                    }
                    else if (isNaNState != isNaN)
                    {
                        break;
                    }

                    if (y <= y0Value)
                    {
                        index0 = index;
                        y0Value = y;
                    }
                    if (y >= y1Value)
                    {
                        index1 = index;
                        y1Value = y;
                    }

                    index++;
                    numberOfVisiblePointsProcessed++;
                    hasMorePoints = numberOfVisiblePointsProcessed < maxPointCount;

                    if (hasMorePoints)
                    {
                        x = DateTimeToDouble(*(++xValues));
                        y = UInt64ToDouble(*(++yValues));
                    }
                }

                return !isNaNState;
            }

            /// <summary>
            /// Gets the value of xValue as a DOUBLE
            /// </summary>
            /// <param name="xValue"></param>
            private static double DateTimeToDouble(DateTime xValue)
            {
                return xValue.Ticks;
            }

            /// <summary>
            /// Gets the value of yValue as a DOUBLE
            /// </summary>
            /// <param name="yValue"></param>
            private static double UInt64ToDouble(UInt64 yValue)
            {
                return yValue;
            }
        }
        
        /// <summary>
        /// PointResampler that Resamples data for type DateTime -> short
        /// </summary>
        private partial class DateTimeInt16Resampler : PointResamplerBase<DateTime, Int16>
        {
            public sealed override void Execute(IList<DateTime> xValues, IList<Int16> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                pointSeries.Clear(false);
                int viewportWidth = resamplingParams.ViewportWidth;

                //
                // If no resampling is required, just copy the points across as-is
                // then return, avoid further CPU intense computation
                //
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                
                //
                // We've got good input - determine the resampling mode based on both ResamplingParams and the ResamplingMode
                // selected in the RenderableSeries
                //
                if (resamplingMode == ResamplingMode.Auto)
                {
                    //
                    // If the XAxis is a category axis, the points are evenly spaced by index, so MinMax resampling is used
                    //
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        //
                        // If the data is sorted, choose to resample evenly or unevenly 
                        // depending on IsEvenlySpacedData flag from ResamplingParams
                        //
                        if (resamplingParams.IsSortedData)
                        {
                            resamplingMode = resamplingParams.IsEvenlySpacedData 
                                ? ResamplingMode.MinMax 
                                : ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Performs the Max resampling
            /// </summary>
            private void ResampleMax(IList<DateTime> xValues, IList<Int16> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int minViewportIndex;
                int maxViewportIndex;

                int pointSeriesCapacity;

                minViewportIndex = pointRange.Min;
                maxViewportIndex = pointRange.Max;

                int totalVisiblePointCount = maxViewportIndex - minViewportIndex + 1;
                int pointsPerBucket = 2 * viewportWidth;            // two output points per pixel column, so 2*viewportWidth is the total number of points we want in output spread out between min/max
                int bucketSize = totalVisiblePointCount / pointsPerBucket;              // the number of points we need to resample that fit in a single bucket (in a single column of the plot)
                int numberOfBuckets = totalVisiblePointCount / bucketSize;              // the total number of buckets that fit in our resampling range (width of the chart)
                pointSeriesCapacity = numberOfBuckets;              // the new resampled point series should have a capacity of "numberOfBuckets"
                pointSeries.Capacity = pointSeriesCapacity;          // adjust the capacity now if required

                double yValue0 = double.MinValue;
                int index0 = -1;
                short[] yValuesArray = yValues.ToUncheckedList();

                int bucketCounter = 0;
                for (int i = minViewportIndex; i <= maxViewportIndex; i++)
                {
                    double yValue = yValuesArray[i];
                    if (yValue >= yValue0)
                    {
                        index0 = i;
                        yValue0 = yValue;
                    }

                    if (++bucketCounter < bucketSize)
                        continue;

                    double xValue0 = isCategoryData ? i : DateTimeToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, index0, xValue0, yValue0);
                    yValue0 = double.MinValue;
                    bucketCounter = 0;
                }
            }
            
            /// <summary>
            /// Performs the Min resampling
            /// </summary>
            private void ResampleMin(IList<DateTime> xValues, IList<Int16> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int minViewportIndex;
                int maxViewportIndex;

                int pointSeriesCapacity;

                minViewportIndex = pointRange.Min;
                maxViewportIndex = pointRange.Max;

                int totalVisiblePointCount = maxViewportIndex - minViewportIndex + 1;
                int pointsPerBucket = 2 * viewportWidth;            // two output points per pixel column, so 2*viewportWidth is the total number of points we want in output spread out between min/max
                int bucketSize = totalVisiblePointCount / pointsPerBucket;              // the number of points we need to resample that fit in a single bucket (in a single column of the plot)
                int numberOfBuckets = totalVisiblePointCount / bucketSize;              // the total number of buckets that fit in our resampling range (width of the chart)
                pointSeriesCapacity = numberOfBuckets;              // the new resampled point series should have a capacity of "numberOfBuckets"
                pointSeries.Capacity = pointSeriesCapacity;          // adjust the capacity now if required

                double yValue0 = double.MaxValue;
                int index0 = -1;
                short[] yValuesArray = yValues.ToUncheckedList();

                int bucketCounter = 0;
                for (int i = minViewportIndex; i <= maxViewportIndex; i++)
                {
                    double yValue = yValuesArray[i];
                    if (yValue <= yValue0)
                    {
                        yValue0 = yValue;
                        index0 = i;
                    }

                    if (++bucketCounter < bucketSize)
                        continue;

                    double xValue0 = isCategoryData ? i : DateTimeToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, index0, xValue0, yValue0);
                    yValue0 = double.MaxValue;
                    bucketCounter = 0;
                }
            }
            
            /// <summary>
            /// Performs the Mid resampling
            /// </summary>
            private void ResampleMid(IList<DateTime> xValues, IList<Int16> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int minViewportIndex;
                int maxViewportIndex;

                int pointSeriesCapacity;

                minViewportIndex = pointRange.Min;
                maxViewportIndex = pointRange.Max;

                int totalVisiblePointCount = maxViewportIndex - minViewportIndex + 1;
                int pointsPerBucket = 2 * viewportWidth;            // two output points per pixel column, so 2*viewportWidth is the total number of points we want in output spread out between min/max
                int bucketSize = totalVisiblePointCount / pointsPerBucket;              // the number of points we need to resample that fit in a single bucket (in a single column of the plot)
                int numberOfBuckets = totalVisiblePointCount / bucketSize;              // the total number of buckets that fit in our resampling range (width of the chart)
                pointSeriesCapacity = numberOfBuckets;              // the new resampled point series should have a capacity of "numberOfBuckets"
                pointSeries.Capacity = pointSeriesCapacity;          // adjust the capacity now if required

                double minYValue0 = double.MaxValue;
                double maxYValue0 = double.MinValue;
                short[] yValuesArray = yValues.ToUncheckedList();

                int bucketCounter = 0;
                for (int i = minViewportIndex; i <= maxViewportIndex; i++)
                {
                    double yValue = yValuesArray[i];
                    minYValue0 = minYValue0<yValue ? minYValue0 : yValue;
                    maxYValue0 = maxYValue0>yValue ? maxYValue0 : yValue;

                    if (++bucketCounter < bucketSize)
                        continue;

                    double xValue0 = isCategoryData ? i : DateTimeToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue0, 0.5*(maxYValue0+minYValue0));
                    minYValue0 = double.MaxValue;
                    maxYValue0 = double.MinValue;
                    bucketCounter = 0;
                }
            }

            /// <summary>
            /// Performs the resampling, which now takes into account whether the domain axis spacing is uneven 
            /// </summary>
            /// <param name="xValues">The xValues data series</param>
            /// <param name="yValues">The yValues data series</param>
            /// <param name="pointRange">The indices to resample between</param>
            /// <param name="viewportWidth">The viewportWidth in pixels</param>
            /// <param name="isCategoryData">If true, the point index is output as the x value</param>
            /// <param name="visibleRange">The visible range</param>
            /// <param name="pointSeries">The destination point series</param>
            private IPointSeries ResampleUnevenMinMax(IList<DateTime> xValues, IList<Int16> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                int minViewportIndex = 0;
                int maxViewportIndex = 0;

                int pointSeriesCapacity = 0;
                double minVisibleRangeValue;
                double maxVisibleRangeValue;
                GetAxisBounds(xValues, pointRange, visibleRange, out minVisibleRangeValue, out maxVisibleRangeValue);

                minViewportIndex = pointRange.Min;
                maxViewportIndex = pointRange.Max;

                pointSeriesCapacity = viewportWidth * 2 + 1;       // two output points per pixel column, plus one
                pointSeries.Capacity = pointSeriesCapacity;          // adjust the capacity now if required

                ResampleUnevenBuckets(xValues, yValues, pointSeries, minViewportIndex, maxViewportIndex, minVisibleRangeValue, maxVisibleRangeValue, viewportWidth, isCategoryData);

                return pointSeries;

            }

            /// <summary>
            /// Gets the minimum and maximum X value to resample between. Uses the X values at the ends of the point range,
            /// or the bounds of the visible range if one is passed that is not an <see cref="IndexRange"/>
            /// </summary>
            /// <param name="xValues">The xValues data series</param>
            /// <param name="pointRange"></param>
            /// <param name="visibleRange">The visible range to lookup</param>
            /// <param name="minVisibleRangeValue">An output variable of the minimum visible range</param>
            /// <param name="maxVisibleRangeValue">An output variable of the maximum visible range</param>
            private void GetAxisBounds(IList<DateTime> xValues, IndexRange pointRange, IRange visibleRange, out double minVisibleRangeValue, out double maxVisibleRangeValue)
            {
                minVisibleRangeValue = DateTimeToDouble(xValues[pointRange.Min]);
                maxVisibleRangeValue = DateTimeToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    // Without a usable visible range, the bounds of the point range are used
                    return;
                }

                minVisibleRangeValue = visibleRange.Min.ToDouble();
                maxVisibleRangeValue = visibleRange.Max.ToDouble();
            }
            
            /// <summary>
            /// Scans the input x/y data from the given index while X does not exceed a limit, finding the minimum and maximum Y and their indices
            /// </summary>
            /// <param name="xValues">X values, all of type [DateTime]</param>
            /// <param name="yValues">Y values, all of type [Int16]</param>
            /// <param name="index">Index of the first point to scan</param>
            /// <param name="maxPointCount">Maximum number of points to scan</param>
            /// <param name="maxXValue">Scanning stops at the first point whose X value exceeds this value</param>
            /// <param name="y0Value">Output Y Value. Minimum value of Y found</param>
            /// <param name="y1Value">Output Y Value. Maximum value of Y found</param>
            /// <param name="index0">Output Index. The index of the minimum Y found</param>
            /// <param name="index1">Output Index. The index of the maximum Y found</param>
            /// <param name="numberOfVisiblePointsProcessed">Output count of the points scanned</param>
            /// <returns>Returns true if the scanned points are not NaN</returns>
            private static unsafe bool ScanForExtremes(
                DateTime* xValues, Int16* yValues, int index,
                int maxPointCount,
                double maxXValue, 
                out double y0Value, out double y1Value, out int index0, out int index1, out int numberOfVisiblePointsProcessed)
            {
                numberOfVisiblePointsProcessed = 0;

                index0 = index;
                index1 = index;

                double x = DateTimeToDouble(*xValues);
                double y = Int16ToDouble(*yValues);

                y0Value = y;
                y1Value = y;

                bool isNaNState = false;
                bool hasMorePoints = true;
                while (x <= maxXValue && hasMorePoints)
                {
                    bool isNaN = double.IsNaN(y);

                    if (numberOfVisiblePointsProcessed == 0)
                    {
                        isNaNState = isNaN;
                    }
                    else if (isNaNState != isNaN)
                    {
                        break;
                    }

                    if (y <= y0Value)
                    {
                        index0 = index;
                        y0Value = y;
                    }
                    if (y >= y1Value)
                    {
                        index1 = index;
                        y1Value = y;
                    }

                    index++;
                    numberOfVisiblePointsProcessed++;
                    hasMorePoints = numberOfVisiblePointsProcessed < maxPointCount;

                    if (hasMorePoints)
                    {
                        x = DateTimeToDouble(*(++xValues));
                        y = Int16ToDouble(*(++yValues));
                    }
                }

                return !isNaNState;
            }

            /// <summary>
            /// Gets the value of xValue as a DOUBLE
            /// </summary>
            /// <param name="xValue"></param>
            private static double DateTimeToDouble(DateTime xValue)
            {
                return xValue.Ticks;
            }

            /// <summary>
            /// Gets the value of yValue as a DOUBLE
            /// </summary>
            /// <param name="yValue"></param>
            private static double Int16ToDouble(Int16 yValue)
            {
                return yValue;
            }
        }
    }
}
