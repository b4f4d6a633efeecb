/*
 * Reduces an X/Y series for drawing by grouping consecutive points into buckets and keeping one
 * value per bucket. It does this for double X with UInt32 Y and for double X with Int64 Y. Execute
 * in the Int64 resampler empties the output series and checks whether resampling is needed. It
 * then turns Auto into a concrete mode from the category, sorted and even-spacing flags, and
 * dispatches to one routine. The bucket routines size pointSeries.Capacity from the point range
 * and viewport width, then walk pointRange.Min through Max inclusive, adding a point each time a
 * bucket fills. The uneven-spacing routines first find the X bounds of the viewport and pass them
 * on to a core routine. TryGetMinMax scans raw X and Y pointers for one run of points up to an X
 * limit.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// The <see cref="PointResamplerBase{T,T}" /> for Double X and UInt32 Y types
        /// </summary>
        private partial class DoubleUIntResampler : PointResamplerBase<double, uint>
        {
            /// <summary>
            /// Filters data of type UInt32 down using Min algorithm
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<uint> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Buckets hold length/(2*containerWidth) points each. For example, 10000 points at
                // width 500 gives bucketCount 1000, pointsPerBucket 10 and capacity 1000, so about
                // two output points per pixel.
                int min = pointRange.Min;
                int max = pointRange.Max;
                // Min and Max are both inclusive, so Min 100 and Max 199 give a length of 100.
                int length = max - min + 1;
                
                
                int bucketCount = 2*containerWidth;
                // Integer division drops the remainder, and the division on the next line assumes
                // length is at least bucketCount so that pointsPerBucket is at least 1.
                int pointsPerBucket = length/bucketCount;
                // capacity = length/pointsPerBucket is the number of full buckets, which is at most
                // about twice the width.
                int capacity = length/pointsPerBucket; // Ensure x2 containerWidth not more
 
                // Capacity is set before any point is added, sized to the number of full buckets.
                pointSeries.Capacity = capacity;
 
                // The Y values are read through this array by absolute index i, so the indices run
                // from pointRange.Min, not from zero.
                uint[] yArray = yValues.ToUncheckedList();
                
                int count = 0;
                // minIndex stays -1 only until the first comparison, which always succeeds.
                int minIndex = -1;
                // minY starts at double.MaxValue so the first value always replaces it.
                double minY = double.MaxValue;

                for (int i = min; i <= max; i++)
                {
                    // A UInt32 converts to double exactly, so no precision is lost in the
                    // comparison.
                    double y = yArray[i];

                    // Because the test is >=, a tie moves the index to the later point: for Y
                    // values 3, 1, 1 the bucket keeps the third point's index.
                    if (minY >= y)
                    {
                        minIndex = i; //Store index, so we can return min index value
                        minY = y; //Store min value
                    }
 
                    count++;

                    // A bucket is emitted only once pointsPerBucket points are counted. Points left
                    // after the last full bucket add nothing to the output.
                    if (count >= pointsPerBucket)
                    {
                        // The X of a bucket is always its last point, either as a category index
                        // or as that point's X value. The Y comes from minIndex.
                        double x = isCategoryData ? i : AsDouble(xValues[i]);
 
                        // The point records the index of the minimum value but the X of the
                        // bucket's last point, so the two can come from different source points.
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
 
                        // Resets so the next bucket starts a fresh minimum. minIndex keeps its old
                        // value until the next comparison replaces it.
                        minY = double.MaxValue;
                        count = 0;
                    }
                }
            }
            
            /// <summary>
            /// Filters data of type UInt32 down using Mid algorithm
            /// </summary>
            private void ResampleMid(IList<double> xValues, IList<uint> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = pointRange.Min;
                int max = pointRange.Max;
                int length = max - min + 1;
                
                
                int bucketCount = 2*containerWidth;
                int pointsPerBucket = length/bucketCount;
                int capacity = length/pointsPerBucket;
 
                pointSeries.Capacity = capacity;
 
                uint[] yArray = yValues.ToUncheckedList();
 
                int count = 0;
                // minY tracks the bucket minimum and maxY the bucket maximum. Each starts at the
                // opposite extreme so the first value sets both.
                double minY = double.MaxValue;
                double maxY = double.MinValue;
 
                // The loop tracks both extremes of each bucket and emits their average rather than
                // either one.
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];

                    // Each value updates the minimum and maximum independently, so a single value
                    // can set both.
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    count++;

                
                    if (count >= pointsPerBucket)
                    {
                        double x = isCategoryData ? i : AsDouble(xValues[i]);
 
                        // The Y is the midpoint of the bucket's range, for example values 2, 8, 4
                        // give (2 + 8) * 0.5 = 5. The index and X both come from the bucket's last
                        // point i.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, (minY + maxY)*0.5f);
                        
 
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        count = 0;
                    }
                }
            }
 
            /// <summary>
			/// Filters a range of points with uneven spacing along the X-axis
 			/// </summary>
            private IPointSeries ResampleUnevenSpacing(IList<double> xValues, IList<uint> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IRange dataRange, IPointSeries pointSeries)
            {
                double dataRangeStart, dataRangeEnd;
                // Finds the X bounds that the core routine resamples across.
                GetViewportRange(xValues, pointRange, dataRange, out dataRangeStart, out dataRangeEnd);
 
                int min = pointRange.Min;
                int max = pointRange.Max;
                // Capacity is two slots per pixel plus one, for example width 500 gives 1001.
                int capacity = containerWidth*2 + 1;
 
                pointSeries.Capacity = capacity;
 
                // The core routine gets the inclusive index range, the X bounds and the width,
                // with pointSeries already cleared of its old capacity setting.
                ResampleUnevenSpacingCore(xValues, yValues, pointSeries, min, max, dataRangeStart, dataRangeEnd, containerWidth, isCategoryData);
 
                // Returns the same series object that was passed in.
                return pointSeries;
            }
 
            private void GetViewportRange(IList<double> xValues, IndexRange pointRange, IRange dataRange, out double dataRangeStart, out double dataRangeEnd)
            {
                // Despite their names, minIndex and maxIndex hold the X values of the first and
                // last points in the range.
                double minIndex = AsDouble(xValues[pointRange.Min]);
                double maxIndex = AsDouble(xValues[pointRange.Max]);
 
                if (dataRange == null || dataRange is IndexRange)
                {
                    dataRangeStart = minIndex;
                    dataRangeEnd = maxIndex;
                }
                else
                {
                    dataRangeStart = dataRange.Min.ToDouble();
                    dataRangeEnd = dataRange.Max.ToDouble();
                }
            }
 
            /// <summary>
            /// Scans forward from xData and yData, which must each point at maxCount readable
            /// elements. It collects a run of points whose X is at most xEnd, reporting its Y
            /// extremes, their indices and how many points were read.
            /// </summary>
            private static unsafe bool TryGetMinMax(double* xData, uint* yData, int pointIndex, int maxCount, double xEnd, out double min, out double max, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;

                // The first point is read before the loop so that min, max and their indices are
                // seeded even if the loop body never runs.
                double xValue = AsDouble(*xData);
                double yValue = UintToDouble(*yData);

                // If the first X is already beyond xEnd, the method returns with count 0 and min
                // and max both equal to that first Y.
                min = max = yValue;
                minIndex = maxIndex = pointIndex;

                bool lastWasNull = false;
                bool hasMore = true;

                // The loop ends when X passes xEnd or when maxCount points have been read.
                while (xValue <= xEnd & hasMore)
                {
                    // A NaN Y counts as a null point. The first point fixes whether this run is
                    // null or not.
                    bool isNull = double.IsNaN(yValue);
                    if (count == 0)
                    {
                        lastWasNull = isNull;
                    }
                    else if (lastWasNull != isNull)
                    {
                        // The run stops at the first change between null and non-null, so each
                        // call covers only points of one kind. The point that breaks the run is
                        // not counted.
                        break;
                    }

                    // As in the bucket routines, <= and >= let ties move the index to the later
                    // point.
                    if (yValue <= min)
                    {
                        minIndex = pointIndex;
                        min = yValue;
                    }
 
                    if (yValue >= max)
                    {
                        maxIndex = pointIndex;
                        max = yValue;
                    }
 
                    pointIndex++;
                    count++;

                    // The pointers advance only while more points remain, so with maxCount 3 the
                    // scan reads elements 0, 1 and 2 and never a fourth.
                    hasMore = count < maxCount;
                    if (hasMore)
                    {
                        xValue = AsDouble(*++xData);
                        yValue = UintToDouble(*++yData);
                    }
                }
 
                // True means the run held real values; false means it was all NaN.
                return !lastWasNull;
            }

            /// <summary>
            /// The X type is already double, so this returns its input unchanged.
            /// </summary>
            private static double AsDouble(double value)
            {
                return value;
            }

            private static double UintToDouble(uint value)
            {
                // An implicit widening conversion; every UInt32 value is exact as a double.
                return value;
            }
        }
        
        
        
        /// <summary>
        /// The <see cref="PointResamplerBase{T,T}" /> for Int64 types
        /// </summary>
        private partial class DoubleLongResampler : PointResamplerBase<double, long>
        {
            /// <summary>
            /// Filters data of the type Int64, resampling data
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;

                // Empties the output series before any branch adds to it.
                pointSeries.Clear(false);
 
                // When resampling is not needed, the points are passed through and the method
                // returns before Auto is resolved.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, resamplingParams.ViewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                
                // Auto resolves by priority. Category data gives MinMax. Sorted, evenly spaced
                // data gives MinMax, and sorted, unevenly spaced data gives
                // MinMaxWithUnevenSpacing. Unsorted data gives None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }
                 
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share ResampleMinOrMax and differ only in the final
                        // flag, false here and true below.
                        ResampleMinOrMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this mode uses the visible range, which sets the X bounds of the
                        // resampled window.
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinOrMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Unlike the pass-through above, this call gives false for the category
                        // flag whatever resamplingParams says.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
 
                    // Auto has been replaced before the switch, so this case adds nothing.
                    case ResamplingMode.Auto:
                        break;
                }
            }
                 
            /// <summary>
            /// Filters data of type Int64 down using Max algorithm
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<long> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = pointRange.Min;
                int max = pointRange.Max;
                int length = max - min + 1;
 
                
                int bucketCount = 2*containerWidth;
                int pointsPerBucket = length/bucketCount;
                // Same bucket sizing as the UInt32 routines: two buckets per pixel, and the number
                // of full buckets as capacity.
                int capacity = length/pointsPerBucket;
 
                pointSeries.Capacity = capacity;
 
                long[] yArray = yValues.ToUncheckedList();
                
                int count = 0;
                int maxIndex = -1;
                // maxY starts at double.MinValue so the first value always replaces it, and it is
                // reset to this after each bucket.
                double maxY = double.MinValue;
                
                for (int i = min; i <= max; i++)
                {
                    // An Int64 above 2^53 in size may round when converted to double, so
                    // near-equal large values can compare as equal.
                    double y = yArray[i];

                    // With <=, ties take the later index, as in the Min routines.
                    if (maxY <= y)
                    {
                        maxIndex = i; //Store index, so we can return max index value
                        maxY = y; //Store max value
                    }
                    
                    count++;
                    
                    if (count >= pointsPerBucket)
                    {
                        // X values go through ConvertX here rather than AsDouble.
                        double x = isCategoryData ? i : ConvertX(xValues[i]);
                        
                        // The index is that of the bucket's maximum, while X is taken from the
                        // bucket's last point. maxIndex is not reset, but the next bucket's first
                        // comparison always replaces it.
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        
                        maxY = double.MinValue;
                        count = 0;
                    }
                }
            }
            
            /// <summary>
            /// Filters data of type Int64 down using Mid algorithm
            /// </summary>
            private void ResampleMid(IList<double> xValues, IList<long> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = pointRange.Min;
                int max = pointRange.Max;
                int length = max - min + 1;
                
                
                int bucketCount = 2*containerWidth;
                int pointsPerBucket = length/bucketCount;
                int capacity = length/pointsPerBucket;
 
                pointSeries.Capacity = capacity;
 
                long[] yArray = yValues.ToUncheckedList();
 
                int count = 0;
                // minY tracks the minimum and maxY the maximum, as in the UInt32 Mid routine.
                double minY = double.MaxValue;
                double maxY = double.MinValue;
 
                for (int i = min; i <= max; i++)
                {
                    // The same long-to-double rounding as in ResampleMax applies before min and
                    // max are compared.
                    double y = yArray[i];

                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    count++;

                
                    if (count >= pointsPerBucket)
                    {
                        double x = isCategoryData ? i : ConvertX(xValues[i]);
 
                        // Adds the midpoint of the bucket's minimum and maximum at the bucket's
                        // last index and X, as in the UInt32 Mid routine.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, (minY + maxY)*0.5f);
 
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        count = 0;
                    }
                }
            }
            
            /// <summary>
            /// Filters data of type Int64 down using Min algorithm
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<long> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = pointRange.Min;
                int max = pointRange.Max;
                int length = max - min + 1;
                
                
                int bucketCount = 2*containerWidth;
                int pointsPerBucket = length/bucketCount;
                // A trailing partial bucket is never emitted, so at most capacity points are
                // added.
                int capacity = length/pointsPerBucket;
 
                pointSeries.Capacity = capacity;
 
                long[] yArray = yValues.ToUncheckedList();
 
                int count = 0;
                int minIndex = -1;
                double minY = double.MaxValue;
 
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];

                    // >= keeps the later index on ties, for example Y values 5, 2, 2 keep the
                    // third point.
                    if (minY >= y)
                    {
                        minIndex = i;
                        minY = y;
                    }
                    
                    
                    count++;
                    
                    if (count >= pointsPerBucket)
                    {
                        double x = isCategoryData ? i : ConvertX(xValues[i]);
                        
                        // Records the minimum's index with the X of the bucket's last point.
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        
                        minY = double.MaxValue;
                        count = 0;
                    }
                }
            }
            
            
            /// <summary>
            /// Filters a range of points from Int64 data with uneven spacing along the X-axis
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<double> xValues, IList<long> yValues, IndexRange pointRange, int containerWidth, bool isCategoryData, IRange dataRange, IPointSeries pointSeries)
            {
                double dataRangeStart, dataRangeEnd;
                // Finds the X bounds, taken from the visible range unless it is null or an index
                // range.
                GetViewportRange(xValues, pointRange, dataRange, out dataRangeStart, out dataRangeEnd);

                int min = pointRange.Min;
                int max = pointRange.Max;

                int capacity = containerWidth*2 + 1; // Ensures no more than x2 containerWidth
                pointSeries.Capacity = capacity;

                // Hands the inclusive index range, X bounds and width to the Int64 core routine
                // once capacity is set.
                ResampleMinMaxUnevenSpacingCore(xValues, yValues, pointSeries, min, max, dataRangeStart, dataRangeEnd, containerWidth, isCategoryData);

                return pointSeries;
            }

            private void GetViewportRange(IList<double> xValues, IndexRange pointRange, IRange dataRange, out double dataRangeStart, out double dataRangeEnd)
            {
                // Same rule as the UInt32 version, but the X values are read through ConvertX.
                double minIndex = ConvertX(xValues[pointRange.Min]);
                double maxIndex = ConvertX(xValues[pointRange.Max]);
 
                if (dataRange == null || dataRange is IndexRange)
                {
                    dataRangeStart = minIndex;
                    dataRangeEnd = maxIndex;
                }
                else
                {
                    dataRangeStart = dataRange.Min.ToDouble();
                    dataRangeEnd = dataRange.Max.ToDouble();
                }
            }
        }
    }
}
