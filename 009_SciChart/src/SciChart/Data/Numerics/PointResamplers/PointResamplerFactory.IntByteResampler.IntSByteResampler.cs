using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region IntByteResampler
        /// <summary>
        /// Defines a point resampler for the <see cref="System.Byte" /> data type
        /// </summary>
        private partial class IntByteResampler : PointResamplerBase<int, byte>
        {
            /// <summary>
            /// Adds the points of the given index range to the output point series
            /// </summary>
            private IPointSeries ResampleRange(IList<int> xValues, IList<byte> yValues, IndexRange pointRange, int width, bool isCategoryData, IRange xRange, IPointSeries pointSeries)
            {
                // Get Minimum and Maximum X values
                double xMin, xMax;
                // Without this, X bounds come from the end points of the range. An explicit X
                // range widens or narrows the span the pixels are spread over.
                GetDataRange(xValues, pointRange, xRange, out xMin, out xMax);

                int iMax = pointRange.Max;
                int iMin = pointRange.Min;

                // Set the series capacity
                pointSeries.Capacity = 2*width + 1;

                // Iterate over the points between indices iMin and iMax, adding them to the PointSeries
                AddPointsRange(xValues, yValues, pointSeries, iMin, iMax, xMin, xMax, width, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Gets the bounds of X data as double. Handles Null Xrange being passed in e.g. for a FastLineRenderSeries or
            /// another data series which cannot determine X bounds
            /// </summary>
            private void GetDataRange(IList<int> xValues, IndexRange iRange, IRange xRange, out double xMin, out double xMax)
            {
                xMin = WidenInt(xValues[iRange.Min]);
                xMax = WidenInt(xValues[iRange.Max]);

                // An IndexRange holds indices, not X values, so only a true X range replaces the
                // bounds read from the data ends. Otherwise the first and last X in the point
                // range are used.
                if (xRange != null && !(xRange is IndexRange))
                {
                    xMin = xRange.Min.ToDouble();
                    xMax = xRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans values from the given pointers while X stays within the limit, collecting the Y extremes
            /// </summary>
            private unsafe static bool ScanSegment(int* xValues, byte* yValues, int index, int maxCount, double xMax,
                out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int pointCount)
            {
                double doubleYValue;
                bool prevIsNaN = false;
                bool isNan;

                pointCount = 0;
                yMinIndex = yMaxIndex = index;
                double xValue = WidenInt(*xValues);
                doubleYValue = WidenByte(*yValues);
                yMin = yMax = doubleYValue;

                bool hasMore = true;
                // The scan ends at the first X beyond xMax or after maxCount points, whichever
                // comes first. The first point is always counted when its X is within the limit,
                // so a segment that is not empty holds at least one point.
                while (xValue <= xMax && hasMore)
                {
                    isNan = Double.IsNaN(doubleYValue);

                    // The first point sets the NaN state for the segment. A later point whose NaN
                    // state differs ends the segment, so NaN gaps never merge with real values in
                    // one segment.
                    if (pointCount == 0)
                        prevIsNaN = isNan;
                    else if (isNan != prevIsNaN)
                        break; // Stop when the NaN state changes

                    // Get yMin and Max
                    if (doubleYValue <= yMin)
                    {
                        yMinIndex = index;
                        yMin = doubleYValue;
                    }

                    if (doubleYValue >= yMax)
                    {
                        yMaxIndex = index;
                        yMax = doubleYValue;
                    }

                    // Increment counters and pointers
                    index++;
                    pointCount++;

                    // maxCount is a count of points to scan from the starting pointer, compared
                    // against pointCount, and not an absolute index. The pointers advance only
                    // while more points remain, so they never read past the last counted point.
                    hasMore = pointCount < maxCount;
                    if (hasMore)
                    {
                        xValues++;
                        yValues++;
                        xValue = WidenInt(*xValues);
                        doubleYValue = WidenByte(*yValues);
                    }
                }
                // True when the segment holds numbers; false when it is a run of NaN values.
                return !prevIsNaN;
            }
            
            private static double WidenInt(int value)
            {
                return value;
            }
            
            private static double WidenByte(byte value)
            {
                return value;
            }

            public IntByteResampler()
            {
            }
        }
        #endregion

        #region IntSByteResampler
        /// <summary>
        /// Defines a point resampler for the <see cref="System.SByte" /> data type
        /// </summary>
        private partial class IntSByteResampler : PointResamplerBase<int, sbyte>
        {
            public sealed override void Execute(IList<int> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var width = resamplingParams.ViewportWidth;

                // Clears the series before any branch, so the output holds only this pass's
                // points, including when no resampling is done.
                pointSeries.Clear(false);

                // Pre-Pass, should we bother resampling?
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, width))
                {
                    // The pre-pass decides no reduction is worth doing, for example when the range
                    // already fits the viewport. The points are then copied unchanged.
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // If ResamplingMode is Auto, we calculate the actual mode to use based on the properties of the data
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data is always evenly spaced by index, so plain MinMax applies.
                    // Unsorted X cannot be grouped by range, so every point is passed through.
                    // Sorted data with uneven gaps is grouped by X rather than by count.
                    if (resamplingParams.IsCategoryData)
                        resamplingMode = ResamplingMode.MinMax;
                    else if (!resamplingParams.IsSortedData)
                        resamplingMode = ResamplingMode.None;
                    else if (resamplingParams.IsEvenlySpacedData)
                        resamplingMode = ResamplingMode.MinMax;
                    else
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                }

                // Implementation of Resampler switch block
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, width, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, width, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, width, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, width, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, width, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, width, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // No resampling, render all points
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Performs MAX mode resampling
            /// </summary>
            private void ResampleMax(IList<int> xValues, IList<sbyte> yValues, IndexRange iRange, int width, 
                bool isCategoryData, IPointSeries pointSeries)
            {
                double yMax = double.MinValue;
                
                int step = 2 * width;

                var workingLength = iRange.Max - iRange.Min + 1;

                int numGroups = workingLength / step;
                // Integer division: numGroups is the group size, the count of source points folded
                // into one output point. Example: 10,000 points, width 500 gives step 1000 and
                // numGroups 10, so capacity is 10,000 / 10 = 1000 points. If workingLength is
                // smaller than 2*width, numGroups is zero and this division throws.
                var capacity = workingLength / numGroups;

                pointSeries.Capacity = capacity;
                
                // The values are read through an array to skip per-item list access in the loop
                // below.
                sbyte[] uncheckedYvalues = yValues.ToUncheckedList();

                int j = 0;
                int yMaxIndex = -1;

                // Iterate over the source data
                for (int i = iRange.Min; i <= iRange.Max; i++)
                {
                    var yValue = uncheckedYvalues[i];
                    // With <=, a tie picks the later index. yMaxIndex is not reset between groups,
                    // but the first value of every group passes this test against double.MinValue,
                    // so each output point carries an index from its own group.
                    if (yMax <= yValue)
                    {
                        yMax = yValue;
                        yMaxIndex = i;
                    }
                    
                    // At the end of each group, add a point
                    if (++j >= numGroups)
                    {
                        // Category data plots against the index, so the X of the group's last
                        // point is its index, not its X value. The Y is the group maximum, but the
                        // X comes from the group's last point, not from yMaxIndex.
                        var finalXValue = isCategoryData ? i : WidenInt(xValues[i]);
                        // Add to PointSeries, then reset the flag to evauluate next set of idnex range
                        pointSeries.AddPoint(yMaxIndex, finalXValue, yMax);
                        yMax = double.MinValue;
                        j = 0;
                    }
                }
            }
            
            /// <summary>
            /// Performs MIN mode resampling
            /// </summary>
            private void ResampleMin(IList<int> xValues, IList<sbyte> yValues, IndexRange iRange, int width,
                bool isCategoryData, IPointSeries pointSeries)
            {
                double yMin = double.MaxValue;

                int step = 2 * width;

                var workingLength = iRange.Max - iRange.Min + 1;

                int numGroups = workingLength / step;
                var capacity = workingLength / numGroups;

                pointSeries.Capacity = capacity;

                sbyte[] uncheckedYvalues = yValues.ToUncheckedList();

                int j = 0;
                var yMinIndex = -1;

                // Iterate over the source data
                for (int i = iRange.Min; i <= iRange.Max; i++)
                {
                    var yValue = uncheckedYvalues[i];
                    // Mirror of ResampleMax: with >=, a tie picks the later index, and resetting
                    // yMin to double.MaxValue lets each group's first value set a fresh minimum.
                    if (yMin >= yValue)
                    {
                        yMin = yValue;
                        yMinIndex = i;
                    }

                    // At the end of each group, add a point
                    if (++j >= numGroups)
                    {
                        var finalXValue = isCategoryData ? i : WidenInt(xValues[i]);
                        // Add to PointSeries, then reset the flag to evauluate next set of idnex range
                        pointSeries.AddPoint(yMinIndex, finalXValue, yMin);
                        yMin = double.MaxValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Performs MID Range mode resampling
            /// </summary>
            private void ResampleMid(IList<int> xValues, IList<sbyte> yValues, IndexRange iRange, int width,
                bool isCategoryData, IPointSeries pointSeries)
            {
                double yMin = double.MaxValue;
                double yMax = double.MinValue;

                int step = 2 * width;

                var workingLength = iRange.Max - iRange.Min + 1;

                int numGroups = workingLength / step;
                var capacity = workingLength / numGroups;

                pointSeries.Capacity = capacity;

                sbyte[] uncheckedYvalues = yValues.ToUncheckedList();

                int j = 0;

                // Iterate over the source data
                for (int i = iRange.Min; i <= iRange.Max; i++)
                {
                    var yValue = uncheckedYvalues[i];

                    yMin = yMin < yValue ? yMin : yValue;
                    yMax = yMax > yValue ? yMax : yValue;

                    // At the end of each group, add a point
                    if (++j >= numGroups)
                    {
                        // The midpoint of the group extremes, not the mean. Example: a group with
                        // values -4, 2 and 10 yields (10 + -4) / 2 = 3. The index and X are the
                        // group's last point.
                        var finalY = 0.5 * (yMax + yMin);
                        var finalXValue = isCategoryData ? i : xValues[i].ToDouble();
                        
                        pointSeries.AddPoint(i, finalXValue, finalY); // Add to PointSeries
                        yMin = double.MaxValue; // Reset the yMin so we can find new min in the next index range
                        yMax = double.MinValue; // Reset the yMax so we can find new max in the next index range
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Performs MIN-MAX Uneven spacing mode resampling
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<int> xValues, IList<sbyte> yValues, IndexRange iRange, int width, 
                bool isCategoryData, IRange xRange, IPointSeries pointSeries)
            {
                // Get Minimum and Maximum X values
                double xMin, xMax;
                GetDataRange(xValues, iRange, xRange, out xMin, out xMax);

                int iMax = iRange.Max;
                int iMin = iRange.Min;

                // Set the series capacity
                pointSeries.Capacity = 2*width + 1;

                // Iterate over the points between indices iMin and iMax, adding them to the PointSeries
                AddPointsRange(xValues, yValues, pointSeries, iMin, iMax, xMin, xMax, width, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Gets the bounds of X data as double. Handles Null Xrange being passed in e.g. for a FastLineRenderSeries or
            /// another data series which cannot determine X bounds
            /// </summary>
            private void GetDataRange(IList<int> xValues, IndexRange iRange, IRange xRange, out double xMin, out double xMax)
            {
                xMin = WidenInt(xValues[iRange.Min]);
                xMax = WidenInt(xValues[iRange.Max]);

                if (xRange != null && !(xRange is IndexRange))
                {
                    xMin = xRange.Min.ToDouble();
                    xMax = xRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans values from the given pointers while X stays within the limit, collecting the Y extremes
            /// </summary>
            private unsafe static bool ScanSegment(int* xValues, sbyte* yValues, int index, int maxCount, double xMax,
                out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int pointCount)
            {
                double doubleYValue;
                bool prevIsNaN = false;
                bool isNan;

                pointCount = 0;
                yMinIndex = yMaxIndex = index;
                double xValue = WidenInt(*xValues);
                doubleYValue = WidenSByte(*yValues);
                yMin = yMax = doubleYValue;

                bool hasMore = true;
                while (xValue <= xMax && hasMore)
                {
                    isNan = Double.IsNaN(doubleYValue);

                    if (pointCount == 0)
                        prevIsNaN = isNan;
                    else if (isNan != prevIsNaN)
                        break; // Stop when the NaN state changes

                    // Get yMin and Max
                    if (doubleYValue <= yMin)
                    {
                        yMinIndex = index;
                        yMin = doubleYValue;
                    }

                    if (doubleYValue >= yMax)
                    {
                        yMaxIndex = index;
                        yMax = doubleYValue;
                    }

                    // Increment counters and pointers
                    index++;
                    pointCount++;

                    hasMore = pointCount < maxCount;
                    if (hasMore)
                    {
                        xValues++;
                        yValues++;
                        xValue = WidenInt(*xValues);
                        doubleYValue = WidenSByte(*yValues);
                    }
                }
                return !prevIsNaN;
            }

            private static double WidenInt(int value)
            {
                return value;
            }

            private static double WidenSByte(sbyte value)
            {
                return value;
            }

            public IntSByteResampler()
            {
            }
        }
        #endregion
    }
}
