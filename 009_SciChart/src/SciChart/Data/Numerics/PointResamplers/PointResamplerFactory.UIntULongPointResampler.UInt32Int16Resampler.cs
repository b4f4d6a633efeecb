/*
 * Reduces a span of chart points to fewer points for drawing, for two X/Y type pairs nested in
 * PointResamplerFactory: uint X with ulong Y, and uint X with short Y. For the short pair, Execute
 * clears the output, decides whether to resample, turns Auto into a concrete mode from the data
 * flags and dispatches to one mode method. The Max, Min and Mid methods cut the index range into
 * buckets of count / (2 × resamplingFactor) points and add one point per full bucket. The
 * uneven-spacing path works out the visible X window, then hands the range to ResampleMinMax. The
 * ulong part also holds a pointer scan and widening conversions.
 */
using System.Collections.Generic;

using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UIntULongPointResampler : PointResamplerBase<uint, ulong>
        {
            /// <summary>
            /// Emits one point per bucket whose Y is the midpoint of the bucket's lowest and
            /// highest Y, placed at the bucket's last index. Example: bucket Ys 2, 8, 4, 6, 5 give
            /// min 2 and max 8, so Y = 0.5 × (8 + 2) = 5.
            /// </summary>
            private void ResampleMid(IList<uint> xValues, IList<ulong> yValues, IndexRange range, int resamplingFactor, bool isCategoryData, IPointSeries pointSeries)
            {
                // Bucket sizing, worked: range 0..999 gives count 1000, and resamplingFactor 100
                // gives step 200, outerStep 5 and posx 200, so 200 buckets of 5 points. outerStep
                // is zero when count is smaller than step, and the division for posx then throws,
                // so at least 2 × resamplingFactor points are needed.
                var count = range.Max - range.Min + 1;
                int step = 2 * resamplingFactor;
                int outerStep = count / step;
                int posx = count / outerStep;

                // Specify the capacity needed in advance
                pointSeries.Capacity = posx;

                var valueMin = double.MaxValue;
                var valueMax = double.MinValue;

                var doubleValues = yValues.ToUncheckedList();
                int j = 0;
                for (int i = range.Min; i <= range.Max; i++)
                {
                    double value = doubleValues[i];
                    valueMin = valueMin < value ? valueMin : value;
                    valueMax = valueMax > value ? valueMax : value;

                    // j counts points in the current bucket, and until it reaches outerStep a
                    // point only updates min and max. Points after the last full bucket never
                    // reach this count, so with count 1003 and outerStep 5 the final 3 points add
                    // nothing.
                    if (++j < outerStep)
                        continue;

                    // Determine the resampled X-value, if isCategoryData, its the index of the point in the series, otherwise its X-value
                    double xPosx = isCategoryData ? i : UIntToDouble(xValues[i]);

                    // The index passed is i, the bucket's last point, the same index the X comes
                    // from.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xPosx, 0.5 * (valueMax + valueMin));
                    // Resetting to the extreme sentinels makes the next bucket's first value
                    // replace both min and max.
                    valueMin = double.MaxValue;
                    valueMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Reserves room for 2 × resamplingFactor + 1 points, e.g. 201 for a factor of 100,
            /// then lets ResampleMinMax fill pointSeries within the visible X window; returns the
            /// same series it was given.
            /// </summary>
            private IPointSeries ResampleRange(IList<uint> xValues, IList<ulong> yValues, IndexRange range, int resamplingFactor, bool isCategoryData, IRange viewportRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetVisibleXRange(xValues, range, viewportRange, out xMin, out xMax);

                int numberOfPoints = resamplingFactor * 2 + 1;

                // Specify the capacity needed in advance
                pointSeries.Capacity = numberOfPoints;

                ResampleMinMax(xValues, yValues, pointSeries, range.Min, range.Max, xMin, xMax, resamplingFactor, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Defaults the window to the X-values at both ends of the index range, converted to
            /// double. A non-null viewport range replaces both bounds unless it is an IndexRange,
            /// whose Min and Max are point indices rather than X-values.
            /// </summary>
            private void GetVisibleXRange(IList<uint> xValues, IndexRange range, IRange viewportRange, out double xMin, out double xMax)
            {
                xMin = UIntToDouble(xValues[range.Min]);
                xMax = UIntToDouble(xValues[range.Max]);

                if (viewportRange != null && !(viewportRange is IndexRange))
                {
                    xMin = viewportRange.Min.ToDouble();
                    xMax = viewportRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans points from the start index while X stays within the limit, finding the indices of the min and max Y values.
            /// Stops early when Y switches between NaN and non-NaN.
            /// </summary>
            private static unsafe bool FindMinMaxIndices(uint* xs, ulong* ys, int start, int endPlusOne, double xLimit, out double outYMin, out double outYMax, out int minIndex, out int maxIndex, out int numberOfPoints)
            {
                // xs and ys must point at the elements at index start, and start must be below
                // endPlusOne, since the first X and Y are read before any bound check.
                numberOfPoints = 0;
                minIndex = maxIndex = start;

                double x = UIntToDouble(*xs);
                double y = ULongToDouble(*ys);
                // Both outputs start at the first Y, so if the first X already exceeds xLimit the
                // method returns with numberOfPoints 0, both indices equal to start, both outputs
                // equal to that Y, and true.
                outYMax = outYMin = y;

                bool areNaN = false;

                // The run ends at the first X above xLimit, at endPlusOne, or when Y switches
                // between NaN and a number; the first point decides which of the two the run
                // holds.
                while (x <= xLimit)
                {
                    bool isNaN = double.IsNaN(y);
                    if (numberOfPoints == 0)
                    {
                        areNaN = isNaN;
                    }
                    else if (areNaN != isNaN)
                    {
                        break;
                    }

                    // Using <= here and >= below lets a later equal Y take the index, so with Ys
                    // 3, 1, 1 minIndex ends on the second 1.
                    if (y <= outYMin)
                    {
                        minIndex = start;
                        outYMin = y;
                    }

                    if (y >= outYMax)
                    {
                        maxIndex = start;
                        outYMax = y;
                    }

                    start++;
                    ++numberOfPoints;

                    // Keep looping until we are out of the search range
                    if (start >= endPlusOne)
                        break;

                    // Both pointers advance only after the bound check above, so neither is ever
                    // read at endPlusOne.
                    x = UIntToDouble(*(++xs));
                    y = ULongToDouble(*(++ys));
                }

                // True when the scanned run held numbers, false when it held NaN values.
                return !areNaN;
            }

            private static double UIntToDouble(uint val)
            {
                // The implicit conversion is exact for every uint value.
                return val;
            }

            private static double ULongToDouble(ulong val)
            {
                // ulong values above 2^53 round to the nearest double, so nearby large values can
                // map to the same double.
                return val;
            }
        }

        private partial class UInt32Int16Resampler : PointResamplerBase<uint, short>
        {
            /// <summary>
            /// Executes the resampling algorithm to resample the input data to the output data.
            /// </summary>
            /// <param name="xValues">The input X-values</param>
            /// <param name="yValues">The input Y-values</param>
            /// <param name="resamplingParams">The resampling parameters</param>
            /// <param name="resamplingMode">The resampling mode</param>
            /// <param name="pointSeries">The output, resampled data</param>
            public override sealed void Execute(IList<uint> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // PointRange gives the indices to resample, and ViewportWidth is passed on below
                // as the resamplingFactor of every bucketed mode.
                var range = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When ShouldResample says no, the range goes to NoResampleUintShort and the
                // requested mode is never looked at.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    NoResampleUintShort(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves in this order: category data always gets MinMax; otherwise
                // unsorted data gets None; sorted data gets MinMax when evenly spaced and
                // MinMaxWithUnevenSpacing when not.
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
                    else
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData
                            ? ResamplingMode.MinMax
                            : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                // Pass off control to the specific resampler based on the resampling mode
                switch (resamplingMode)
                {
                    // MinMax and MinOrMax share MinMaxResampleUintShort and differ only in the
                    // last flag; a mode with no case here leaves pointSeries cleared and empty.
                    case ResamplingMode.MinMax:
                        MinMaxResampleUintShort(xValues, yValues, range, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxWithUnevenSpacing(xValues, yValues, range, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, range, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMaxResampleUintShort(xValues, yValues, range, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, range, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, range, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        NoResampleUintShort(xValues, yValues, range, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Resamples the data set, by extracting only the Max-Y data-point for each interval
            /// </summary>
            private void ResampleMax(IList<uint> xValues, IList<short> yValues, IndexRange range, int resamplingFactor, bool isCategoryData, IPointSeries pointSeries)
            {
                // Buckets are sized as in ResampleMid: count / (2 × resamplingFactor) points each,
                // needing at least 2 × resamplingFactor points for outerStep to be non-zero.
                var count = range.Max - range.Min + 1;
                int step = 2 * resamplingFactor;
                int outerStep = count / step;
                int posx = count / outerStep;

                // Specify the capacity needed in advance
                pointSeries.Capacity = posx;

                var valueMax = double.MinValue;
                // index starts at -1, but double.MinValue is below any short, so the first point
                // of each bucket always sets it.
                var index = -1;

                var doubleValues = yValues.ToUncheckedList();
                int j = 0;
                for (int i = range.Min; i <= range.Max; i++)
                {
                    double value = doubleValues[i];
                    // With <=, a tie moves the index to the later point; for Ys 4, 9, 9 the index
                    // lands on the second 9.
                    if (valueMax <= value)
                    {
                        index = i;
                        valueMax = value;
                    }

                    if (++j < outerStep)
                        continue;

                    // Determine the resampled X-value, if isCategoryData, its the index of the point in the series, otherwise its X-value
                    double xPosx = isCategoryData ? i : ConvertUInt32(xValues[i]);

                    // The point carries the index of the max Y but the X of the bucket's last
                    // point, so for bucket 10..14 with the max at 11 the index is 11 while X comes
                    // from index 14, or is 14 itself for category data.
                    PointSeriesExtensions.AddPoint(pointSeries, index, xPosx, valueMax);
                    // index is not reset, since the next bucket's first point always replaces it.
                    valueMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Resamples the data set, by extracting only the Min-Y data-point for each interval
            /// </summary>
            private void ResampleMin(IList<uint> xValues, IList<short> yValues, IndexRange range, int resamplingFactor, bool isCategoryData, IPointSeries pointSeries)
            {
                // Mirrors ResampleMax with the comparison reversed; ties again go to the later
                // point through >=.
                var count = range.Max - range.Min + 1;
                int step = 2 * resamplingFactor;
                int outerStep = count / step;
                int posx = count / outerStep;

                // Specify the capacity needed in advance
                pointSeries.Capacity = posx;

                var valueMin = double.MaxValue;
                var index = -1;

                var doubleValues = yValues.ToUncheckedList();
                int j = 0;
                for (int i = range.Min; i <= range.Max; i++)
                {
                    double value = doubleValues[i];
                    if (valueMin >= value)
                    {
                        valueMin = value;
                        index = i;
                    }

                    if (++j < outerStep)
                        continue;

                    // Determine the resampled X-value, if isCategoryData, its the index of the point in the series, otherwise its X-value
                    double xPosx = isCategoryData ? i : ConvertUInt32(xValues[i]);

                    // As in ResampleMax, index names the min point while X comes from the bucket's
                    // last point.
                    PointSeriesExtensions.AddPoint(pointSeries, index, xPosx, valueMin);
                    valueMin = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Same bucket sizing and trailing-point rule as the ulong version of ResampleMid, with
            /// short Y values widened to double.
            /// </summary>
            private void ResampleMid(IList<uint> xValues, IList<short> yValues, IndexRange range, int resamplingFactor, bool isCategoryData, IPointSeries pointSeries)
            {
                var count = range.Max - range.Min + 1;
                int step = 2 * resamplingFactor;
                int outerStep = count / step;
                int posx = count / outerStep;

                // Specify the capacity needed in advance
                pointSeries.Capacity = posx;

                var valueMin = double.MaxValue;
                var valueMax = double.MinValue;

                var doubleValues = yValues.ToUncheckedList();
                int j = 0;
                for (int i = range.Min; i <= range.Max; i++)
                {
                    double value = doubleValues[i];
                    valueMin = (valueMin < value) ? valueMin : value;
                    valueMax = (valueMax > value) ? valueMax : value;

                    if (++j < outerStep)
                        continue;

                    // Determine the resampled X-value, if isCategoryData, its the index of the point in the series, otherwise its X-value
                    double xPosx = isCategoryData ? i : ConvertUInt32(xValues[i]);

                    // The midpoint is taken in double, so it can fall between short values, e.g.
                    // min 3 and max 4 give 3.5.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xPosx, 0.5 * (valueMax + valueMin));
                    valueMin = double.MaxValue;
                    valueMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Same flow as ResampleRange in the ulong part: capacity 2 × resamplingFactor + 1,
            /// then ResampleMinMax fills the pointSeries that is returned.
            /// </summary>
            private IPointSeries ResampleMinMaxWithUnevenSpacing(IList<uint> xValues, IList<short> yValues, IndexRange range, int resamplingFactor, bool isCategoryData, IRange viewportRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetVisibleXRange(xValues, range, viewportRange, out xMin, out xMax);

                int numberOfPoints = resamplingFactor * 2 + 1;

                // Specify the capacity needed in advance
                pointSeries.Capacity = numberOfPoints;
                
                ResampleMinMax(
                    xValues, 
                    yValues, 
                    pointSeries, 
                    range.Min, 
                    range.Max,
                    xMin, 
                    xMax, 
                    resamplingFactor,
                    isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Same rule as the ulong version, with ConvertUInt32 turning the end X-values into the
            /// default bounds.
            /// </summary>
            private void GetVisibleXRange(IList<uint> xValues, IndexRange range, IRange viewportRange, out double xMin, out double xMax)
            {
                xMin = ConvertUInt32(xValues[range.Min]);
                xMax = ConvertUInt32(xValues[range.Max]);

                if (viewportRange != null && !(viewportRange is IndexRange))
                {
                    xMin = viewportRange.Min.ToDouble();
                    xMax = viewportRange.Max.ToDouble();
                }
            }
        }
    }
}
