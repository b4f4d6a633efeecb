/*
 * Reduces DateTime-keyed series with int, uint or long Y values to fewer points for drawing,
 * targeting about two output points per pixel of viewport width. Each Execute clears the output
 * point series, passes all points through unchanged when ShouldResample declines, and otherwise
 * turns the Auto mode into a concrete mode from the category, sorted and evenly-spaced flags
 * before dispatching to one resampling routine. X values become doubles as DateTime ticks, and Y
 * values become doubles by plain numeric conversion. The pointer-based FindExtremeValues scans one
 * run of points and reports its lowest and highest Y with their indexes.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    #pragma warning disable 618
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DateTimeInt32Resampler : PointResamplerBase<DateTime, int>
        {
            /// <summary>
            /// Scans at most maxCount points from pX and pY, stopping early once an X exceeds
            /// xMaxValue. pX and pY must both be readable for maxCount elements starting at
            /// index. A run never mixes NaN and non-NaN Y values. It ends at the first change,
            /// so a gap in the data becomes its own run.
            /// </summary>
            private static unsafe bool FindExtremeValues(DateTime* pX, int* pY, int index, int maxCount, double xMaxValue, out double yMinValue, out double yMaxValue, out int indexOfMinValue, out int indexOfMaxValue, out int pointCount)
            {
                pointCount = 0;
                // If the first X already exceeds xMaxValue, the loop never runs. The indexes then
                // stay at index, and pointCount stays 0.
                indexOfMinValue = indexOfMaxValue = index;

                // The first X and Y are read before the loop checks anything, so at least one
                // element must be readable even when maxCount is 0.
                double lastX = DateTimeToDouble(*pX);
                double lastY = Int32ToDouble(*pY);
                yMinValue = yMaxValue = lastY;

                bool firstYIsNaN = false;
                bool hasMorePoints = true;

                while (lastX <= xMaxValue && hasMorePoints)
                {
                    // Int32 values converted to double are never NaN, so with this Y type a run is
                    // never split here and the method returns true.
                    bool yIsNaN = double.IsNaN(lastY);
                    if (pointCount == 0)
                        firstYIsNaN = yIsNaN;
                    else if (firstYIsNaN != yIsNaN)
                        break;

                    // The <= comparison moves the index to the latest of equal values. For Y = 5,
                    // 3, 3 starting at index 10, indexOfMinValue ends at 12.
                    if (lastY <= yMinValue)
                    {
                        indexOfMinValue = index;
                        yMinValue = lastY;
                    }
                    // The >= comparison does the same for the maximum, so for Y = 7, 7 starting at
                    // index 0, indexOfMaxValue ends at 1.
                    if (lastY >= yMaxValue)
                    {
                        indexOfMaxValue = index;
                        yMaxValue = lastY;
                    }
                    // index tracks the absolute position of the next point, so the reported
                    // indexes refer to the caller's full series and not to the run.
                    ++index;

                    // The pointers advance only when another point is allowed. This stops a read
                    // one element past maxCount.
                    hasMorePoints = ++pointCount < maxCount;
                    if (hasMorePoints)
                    {
                        lastX = DateTimeToDouble(*++pX);
                        lastY = Int32ToDouble(*++pY);
                    }
                }

                // True means the run held real values. False means it held only NaN values.
                return !firstYIsNaN;
            }
        
            private static double DateTimeToDouble(DateTime x)
            {
                // X is measured in 100-nanosecond ticks, so xMaxValue passed to FindExtremeValues
                // must be in ticks too.
                return x.Ticks;
            }
    
            private static double Int32ToDouble(int intValue)
            {
                return intValue;
            }
        }

        private partial class DateTimeUInt32Resampler : PointResamplerBase<DateTime, uint>            
        {
            /// <summary>
            /// Fills pointSeries from the points in resamplingParams.PointRange, using the given
            /// mode or the one Auto resolves to.
            /// </summary>
            public sealed override void Execute(IList<DateTime> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;

                pointSeries.Clear(false);

                // When ShouldResample returns false, the points go through unchanged and the real
                // category flag is passed along.
                if(!PointResamplerBase.ShouldResample(resamplingMode, pointRange, resamplingParams.ViewportWidth))
                {
                    NoResample(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                        
                // Auto resolution, in order: category data gives MinMax; sorted but unevenly
                // spaced data gives MinMaxWithUnevenSpacing; sorted, evenly spaced data gives
                // MinMax; unsorted data gives None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if(resamplingParams.IsSortedData && !resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else if(resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }
        
                // A mode that no case matches leaves the series cleared and empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax: MinMaxResample(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false); break;
                    case ResamplingMode.MinMaxWithUnevenSpacing: ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries); break;
                    case ResamplingMode.Max: ResampleMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);break;
                    case ResamplingMode.MinOrMax: MinMaxResample(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true); break;                    
                    case ResamplingMode.Min: ResampleMin(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);break;
                    case ResamplingMode.Mid: ResampleMid(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);break;
                    // This call passes false for the category flag whatever resamplingParams says,
                    // unlike the early exit above.
                    case ResamplingMode.None: NoResample(xValues, yValues, pointRange, false, pointSeries); break;
                }
            }

            /// <summary>
            /// Splits the range into equal segments and emits one point per segment, holding that
            /// segment's largest Y.
            /// </summary>
            private void ResampleMax(IList<DateTime> xValues, IList<uint> yValues, IndexRange indexRange, int targetWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int start = indexRange.Min;
                int end = indexRange.Max;
                
                // Example: 1000 points and targetWidth 100 give segmentWidth 5 and segmentCount
                // 200. With fewer than 2*targetWidth points, segmentWidth is 0 and the next line
                // throws DivideByZeroException.
                int segmentWidth = (end - start + 1)/(2*targetWidth);                
                int segmentCount = (end - start + 1)/segmentWidth;

                pointSeries.Capacity = segmentCount;

                double yMax = double.MinValue;
                int index = -1;
                // The array is indexed with absolute positions from start to end, so it must span
                // the whole Y list and not just the range.
                uint[] yArray = yValues.ToUncheckedList(); 

                int j = 0;
                for (int i = start; i <= end; i++)
                {
                    var yVal = yArray[i];
                    // Any uint is greater than double.MinValue, so the first point of every
                    // segment always sets yMax and index. Ties move index to the later point.
                    if (yMax <= yVal)
                    {
                        yMax = yVal;
                        index = i;
                    }

                    // A point is emitted only when a segment fills. With 1003 points and
                    // segmentWidth 5, the last 3 points produce nothing.
                    if (++j < segmentWidth)
                        continue;

                    // The output X comes from the segment's last point: its position for category
                    // data, or its ticks otherwise. The stored index still points at the maximum.
                    var x = (isCategoryData ? i : DateTimeToDouble(xValues[i]));

                    PointSeriesExtensions.AddPoint(pointSeries, index, x, yMax);

                    yMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax, keeping each segment's smallest Y. Ties again move the index to
            /// the later point.
            /// </summary>
            private void ResampleMin(IList<DateTime> xValues, IList<uint> yValues, IndexRange indexRange, int targetWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int start = indexRange.Min;
                int end = indexRange.Max;
                
                int segmentWidth = (end - start + 1)/(2*targetWidth);                
                int segmentCount = (end - start + 1)/segmentWidth;

                pointSeries.Capacity = segmentCount;

                // No uint exceeds double.MaxValue, so the first point of each segment always sets
                // yMin and index.
                double yMin = double.MaxValue;
                int index = -1;
                uint[] yArray = yValues.ToUncheckedList();

                int j = 0;
                for (int i = start; i <= end; i++)
                {
                    var yVal = yArray[i];
                    if(yMin >= yVal)
                    {
                        yMin = yVal;
                        index = i;                            
                    }

                    if (++j < segmentWidth)
                        continue;

                    var x = (isCategoryData ? i : DateTimeToDouble(xValues[i]));

                    PointSeriesExtensions.AddPoint(pointSeries, index, x, yMin);

                    yMin = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Emits one point per full segment, whose Y is halfway between the segment's lowest
            /// and highest values.
            /// </summary>
            private void ResampleMid(IList<DateTime> xValues, IList<uint> yValues, IndexRange indexRange, int targetWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int start = indexRange.Min;
                int end = indexRange.Max;
                
                int segmentWidth = (end - start + 1)/(2*targetWidth);                
                int segmentCount = (end - start + 1)/segmentWidth;

                pointSeries.Capacity = segmentCount;

                double yMin = double.MaxValue;
                double yMax = double.MinValue;
                uint[] yArray = yValues.ToUncheckedList();

                int j = 0;
                for (int i = start; i <= end; i++)
                {
                    var yVal = yArray[i];
                    if(yMin > yVal)
                    {
                        yMin = yVal;
                    }
                    if (yMax <= yVal)
                    {
                        yMax = yVal;
                    }

                    if (++j < segmentWidth)
                        continue;

                    var x = (isCategoryData ? i : DateTimeToDouble(xValues[i]));

                    // Example: segment Y values 2, 8, 5 give 0.5 * (8 + 2) = 5. The index passed
                    // is the segment's last position, since the midpoint need not match any stored
                    // point.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (yMax + yMin));

                    yMin = double.MaxValue;
                    yMax = double.MinValue;
                    j = 0;
                }
            }
            
            /// <summary>
            /// Works out the X bounds, reserves room for 2*targetWidth+1 points, and hands the scan
            /// to DoCheckMI. It returns the same pointSeries it was given, and Execute ignores that
            /// return value.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<DateTime> xValues, IList<uint> yValues, IndexRange indexRange, int targetWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xRangeMin, xRangeMax;
                GetVisibleRangeValues(xValues, indexRange, visibleRange, out xRangeMin, out xRangeMax);

                int start = indexRange.Min;
                int end = indexRange.Max;
                int maxValue = targetWidth*2 + 1;
                pointSeries.Capacity = maxValue;

                DoCheckMI(xValues, yValues, pointSeries, start, end, xRangeMin, xRangeMax, targetWidth, isCategoryData);

                return pointSeries;
            }

            private void GetVisibleRangeValues(IList<DateTime> xValues, IndexRange indexRange, IRange visibleRange, out double xRangeMin, out double xRangeMax)
            {
                // If the wrapping Range/IRange type is not an IndexRange then we need to break-out the 
                // min or max value from that range and set this to use, otherwise use the xValues
                xRangeMin = DateTimeToDouble(xValues[indexRange.Min]);
                // By default the bounds are the ticks of the first and last points of the index
                // range.
                xRangeMax = DateTimeToDouble(xValues[indexRange.Max]);
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xRangeMin = visibleRange.Min.ToDouble();
                    xRangeMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same run scan as the int version, with uint Y values. These are never NaN after
            /// conversion either, so the NaN split never triggers here.
            /// </summary>
            private static unsafe bool FindExtremeValues(DateTime* pX, uint* pY, int index, int maxCount, double xMaxValue, out double yMinValue, out double yMaxValue, out int indexOfMinValue, out int indexOfMaxValue, out int pointCount)
            {
                pointCount = 0;
                // When the first X already exceeds xMaxValue, the loop is skipped. The indexes
                // stay at index and pointCount stays 0.
                indexOfMinValue = indexOfMaxValue = index;

                double lastX = DateTimeToDouble(*pX);
                double lastY = UInt32ToDouble(*pY);
                yMinValue = yMaxValue = lastY;

                bool firstYIsNaN = false;
                bool hasMorePoints = true;

                while (lastX <= xMaxValue && hasMorePoints)
                {
                    bool yIsNaN = double.IsNaN(lastY);
                    if (pointCount == 0)
                        firstYIsNaN = yIsNaN;
                    else if (firstYIsNaN != yIsNaN)
                        break;

                    if (lastY <= yMinValue)
                    {
                        indexOfMinValue = index;
                        yMinValue = lastY;
                    }
                    if (lastY >= yMaxValue)
                    {
                        indexOfMaxValue = index;
                        yMaxValue = lastY;
                    }
                    ++index;

                    // The pointers advance only while pointCount is below maxCount, so nothing is
                    // read past the last allowed element.
                    hasMorePoints = ++pointCount < maxCount;
                    if (hasMorePoints)
                    {
                        lastX = DateTimeToDouble(*++pX);
                        lastY = UInt32ToDouble(*++pY);
                    }
                }

                return !firstYIsNaN;
            }
        
            private static double DateTimeToDouble(DateTime dateTime)
            {
                // Same tick conversion as the other resamplers, so X bounds and comparisons stay
                // in the same units.
                return dateTime.Ticks;
            }
            
            private static double UInt32ToDouble(uint uintValue)
            {
                // A uint converts to double exactly, since every uint value fits in a double's
                // mantissa.
                return uintValue;
            }
        }

        private partial class DateTimeInt64Resampler : PointResamplerBase<DateTime, long>            
        {
            /// <summary>
            /// Same flow as the uint Execute: clear, optionally pass through, resolve Auto the same
            /// way, then dispatch. Here the Int64-specific routines handle the Min, Max, Mid and
            /// uneven-spacing modes.
            /// </summary>
            public sealed override void Execute(IList<DateTime> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;

                pointSeries.Clear(false);

                if(!PointResamplerBase.ShouldResample(resamplingMode, pointRange, resamplingParams.ViewportWidth))
                {
                    NoResample(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                        
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if(resamplingParams.IsSortedData && !resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else if(resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }
        
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax: MinMaxResample(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false); break;
                    // The uneven-spacing mode goes to ResampleOverRange, which also receives the
                    // visible range.
                    case ResamplingMode.MinMaxWithUnevenSpacing: ResampleOverRange(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries); break;
                    case ResamplingMode.Max: ResampleMaxInt64(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);break;
                    case ResamplingMode.MinOrMax: MinMaxResample(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true); break;                    
                    case ResamplingMode.Min: ResampleMinInt64(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);break;
                    case ResamplingMode.Mid: ResampleMidInt64(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);break;
                    // As in the uint version, None passes false for the category flag, while the
                    // early exit above passes the real one.
                    case ResamplingMode.None: NoResample(xValues, yValues, pointRange, false, pointSeries); break;
                }
            }
        }
    }
}
