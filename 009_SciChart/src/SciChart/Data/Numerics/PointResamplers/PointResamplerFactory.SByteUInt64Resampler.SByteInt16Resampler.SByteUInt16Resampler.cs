/*
 * Nested resamplers of PointResamplerFactory for sbyte X values with ulong, short and ushort Y
 * values, each reducing the visible index range to about two points per viewport pixel. Execute
 * first clears the output series and copies points unchanged when resampling is not warranted.
 * Otherwise it resolves Auto mode from the category, sorted and evenly spaced flags, and
 * dispatches to a single reduction routine. The Min, Max and Mid routines fold fixed-size buckets
 * of samples, setting the output Capacity before filling it. ScanExtremes walks raw X and Y
 * pointers in step to collect one run's extremes.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Nested Classes

        private partial class SByteUInt64Resampler : PointResamplerBase<sbyte, ulong>
        {
            /// <summary>
            /// Scans at most length samples from the pointers, whose first element has absolute
            /// index i, while x stays at or below maxXVal. Reports the run's Y extremes, their
            /// absolute indices and how many samples it consumed, and returns true when the run is
            /// numeric. Because the tests are &lt;= and &gt;=, ties move a position to the later
            /// sample: y = 3,1,1,5 from i = 10 gives yMin 1 at 12, yMax 5 at 13, count 4. If the
            /// first x already exceeds maxXVal, count stays 0 and both extremes are that first y.
            /// </summary>
            private static unsafe bool ScanExtremes(sbyte* xValsPtr, ulong* yValsPtr, int i, int length, double maxXVal, out double yMin, out double yMax, out int yMinPos, out int yMaxPos, out int count)
            {
                count = 0;
                yMinPos = yMaxPos = i;
                double xVal = SByteToDouble(*xValsPtr);
                double yVal = UInt64ToDouble(*yValsPtr);
                yMin = yMax = yVal;
                bool isNaNRun = false;
                bool hasMore = true;

                // The non-short-circuit & evaluates both sides, which is harmless here because
                // both are plain locals.
                while (xVal <= maxXVal & hasMore)
                {
                    // The first sample fixes whether the run is NaN or numeric, and any change
                    // ends the run. A double converted from an integral Y is never NaN, so for
                    // these types the run ends only on x or length.
                    bool isNaN = double.IsNaN(yVal);
                    if (count == 0)
                        isNaNRun = isNaN;
                    else if (isNaNRun != isNaN)
                        break;

                    if (yVal <= yMin)
                    {
                        yMinPos = i;
                        yMin = yVal;
                    }

                    if (yVal >= yMax)
                    {
                        yMaxPos = i;
                        yMax = yVal;
                    }

                    i++;

                    count++;

                    // Pointers advance only while count < length, so the scan never reads past
                    // length elements from its start.
                    hasMore = count < length;
                    if (hasMore)
                    {
                        xVal = SByteToDouble(*++xValsPtr);
                        yVal = UInt64ToDouble(*++yValsPtr);
                    }
                }
                // True means the extremes describe real values. False means the run was all NaN.
                return !isNaNRun;
            }

            /// <summary>
            /// Widening conversions: sbyte is exact, while a ulong above 2^53 rounds to the nearest
            /// double.
            /// </summary>
            private static double SByteToDouble(sbyte yb) { return yb; }
            private static double UInt64ToDouble(ulong yb) { return yb; }
        }

        private partial class SByteInt16Resampler : PointResamplerBase<sbyte, short>
        {
            /// <summary>
            /// Output is cleared without further options before any path, so every call rebuilds
            /// pointSeries from scratch. Auto resolves to MinMax for category data or for sorted,
            /// evenly spaced data. Sorted but unevenly spaced data goes to the x-aware uneven
            /// routine, and unsorted data is left unresampled.
            /// </summary>
            public sealed override void Execute(IList<sbyte> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var visibleRange = resamplingParams.PointRange;
                int pixelWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When this check fails, points in the visible range go out as they are and mode
                // resolution is skipped.
                if (!PointResamplerBase.ShouldResample(resamplingMode, visibleRange, pixelWidth))
                {
                    ResampleNone(xValues, yValues, visibleRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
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
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                    else
                    {
                        // Category data is plotted by index, so it counts as evenly spaced
                        // whatever its X values.
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, visibleRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Folds each bucket of step = count / (2 * pixelWidth) samples into its maximum.
            /// Example: 1000 samples at pixelWidth 100 gives threshold 200, step 5 and capacity
            /// 200. A step of 0, meaning fewer than 2 * pixelWidth samples, makes the capacity
            /// division throw. Samples after the last full bucket emit nothing, so with 1003
            /// samples the final 3 are dropped.
            /// </summary>
            private void ResampleMax(IList<sbyte> xValues, IList<short> yValues, IndexRange visibleRange, int pixelWidth, bool isCategory, IPointSeries pixels)
            {
                int count = visibleRange.Max - visibleRange.Min + 1;
                int threshold = 2 * pixelWidth;
                int step = count / threshold;
                int capacity = count / step;
                pixels.Capacity = capacity;
                int xValuePos = -1;
                double thisPixel = double.MinValue;

                var yVals = yValues.ToUncheckedList();

                int j = 0;
                for (int i = visibleRange.Min; i <= visibleRange.Max; i++)
                {
                    double currentYVal = yVals[i];

                    // The negated > accepts equal values, so the reported index is the last
                    // occurrence of the bucket's maximum.
                    if (!(thisPixel > currentYVal))
                    {
                        xValuePos = i;
                        thisPixel = currentYVal;
                    }

                    if (++j < step)
                        continue;

                    // X comes from the bucket's last sample, or its index for category data, while
                    // the point's index is that of the maximum.
                    var xVal = isCategory ? i : SByteToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pixels, xValuePos, xVal, thisPixel);
                    // Resetting to MinValue guarantees the next bucket's first sample is taken.
                    thisPixel = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps each bucket's minimum. It has the same step and
            /// capacity arithmetic, the same need for step &gt;= 1 and the same dropped tail. Ties
            /// again select the later index.
            /// </summary>
            private void ResampleMin(IList<sbyte> xValues, IList<short> yValues, IndexRange visibleRange, int pixelWidth, bool isCategory, IPointSeries pixels)
            {
                int count = visibleRange.Max - visibleRange.Min + 1;
                int threshold = 2 * pixelWidth;
                int step = count / threshold;
                int capacity = count / step;
                pixels.Capacity = capacity;
                int xValuePos = -1;
                double thisPixel = double.MaxValue;

                var yVals = yValues.ToUncheckedList();

                int j = 0;
                for (int i = visibleRange.Min; i <= visibleRange.Max; i++)
                {
                    double currentYVal = yVals[i];

                    if (!(thisPixel < currentYVal))
                    {
                        thisPixel = currentYVal;
                        xValuePos = i;
                    }

                    if (++j < step)
                        continue;

                    var xVal = isCategory ? i : SByteToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pixels, xValuePos, xVal, thisPixel);
                    // MaxValue reset so that any real sample of the next bucket replaces it.
                    thisPixel = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Emits the midpoint of each bucket's minimum and maximum at the bucket's last index.
            /// Buckets are sized as in ResampleMax. Example: a bucket 2, 8, 4 yields (8 + 2) * 0.5
            /// = 5 at the index of the 4.
            /// </summary>
            private void ResampleMid(IList<sbyte> xValues, IList<short> yValues, IndexRange visibleRange, int pixelWidth, bool isCategory, IPointSeries pixels)
            {
                int count = visibleRange.Max - visibleRange.Min + 1;
                int threshold = 2 * pixelWidth;
                int step = count / threshold;
                int capacity = count / step;
                pixels.Capacity = capacity;
                double thisPixel = double.MaxValue;
                double max = double.MinValue;

                var yVals = yValues.ToUncheckedList();

                int j = 0;
                for (int i = visibleRange.Min; i <= visibleRange.Max; i++)
                {
                    double currentYVal = yVals[i];

                    // The running minimum is kept in thisPixel, and max tracks the running maximum
                    // beside it.
                    double minYVal = thisPixel < currentYVal ? thisPixel : currentYVal;
                    thisPixel = minYVal;
                    max = max > currentYVal ? max : currentYVal;

                    if (++j < step)
                        continue;

                    var xVal = isCategory ? i : SByteToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pixels, i, xVal, (max + thisPixel) * 0.5);
                    // Both accumulators reset together so that buckets never share extremes.
                    thisPixel = double.MaxValue;
                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Computes the X bounds to resample over, reserves 2 * pixelWidth + 1 slots, so 201
            /// for a 100-pixel viewport, and hands the index bounds to the overload that does the
            /// x-spaced work. The same series is returned for chaining.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<sbyte> xValues, IList<short> yValues, IndexRange visibleRange, int pixelWidth, bool isCategory, IRange xVisibleRange, IPointSeries pixels)
            {
                double xMin, xMax;
                ComputeViewportBounds(xValues, visibleRange, xVisibleRange, out xMin, out xMax);
                int lastIndex = visibleRange.Max;
                int index = visibleRange.Min;
                var xRange = pixelWidth * 2 + 1;
                pixels.Capacity = xRange;
                ResampleMinMaxUneven(xValues, yValues, pixels, index, lastIndex, xMin, xMax, pixelWidth, isCategory);

                return pixels;
            }

            /// <summary>
            /// Falls back to the data's first and last visible X when there is no axis range or the
            /// range is index-based. Otherwise it uses the axis range converted to double. The data
            /// X values are read in both cases, so both ends of visibleRange must be valid indices
            /// of xValues.
            /// </summary>
            private void ComputeViewportBounds(IList<sbyte> xValues, IndexRange visibleRange, IRange xVisibleRange, out double xMin, out double xMax)
            {
                double min = SByteToDouble(xValues[visibleRange.Min]);
                double max = SByteToDouble(xValues[visibleRange.Max]);
                // The is test is false for null, so the non-short-circuit | never dereferences a
                // null range.
                if (xVisibleRange == null | xVisibleRange is IndexRange)
                {
                    xMin = min;
                    xMax = max;
                }
                else
                {
                    xMin = xVisibleRange.Min.ToDouble();
                    xMax = xVisibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same run scan as the ulong version, reading short Y values. Integral Y is never NaN
            /// here either, so the result is always true.
            /// </summary>
            private static unsafe bool ScanExtremes(sbyte* xValsPtr, short* yValsPtr, int i, int length, double maxXVal, out double yMin, out double yMax, out int yMinPos, out int yMaxPos, out int count)
            {
                count = 0;
                yMinPos = yMaxPos = i;
                double xVal = SByteToDouble(*xValsPtr);
                double yVal = Int16ToDouble(*yValsPtr);
                yMin = yMax = yVal;
                bool isNaNRun = false;
                bool hasMore = true;

                while (xVal <= maxXVal & hasMore)
                {
                    bool isNaN = double.IsNaN(yVal);
                    if (count == 0)
                        isNaNRun = isNaN;
                    else if (isNaNRun != isNaN)
                        break;

                    if (yVal <= yMin)
                    {
                        yMinPos = i;
                        yMin = yVal;
                    }

                    if (yVal >= yMax)
                    {
                        yMaxPos = i;
                        yMax = yVal;
                    }

                    i++;

                    count++;

                    hasMore = count < length;
                    if (hasMore)
                    {
                        xVal = SByteToDouble(*++xValsPtr);
                        yVal = Int16ToDouble(*++yValsPtr);
                    }
                }
                return !isNaNRun;
            }

            private static double SByteToDouble(sbyte yb) { return yb; }
            private static double Int16ToDouble(short yb) { return yb; }
        }

        private partial class SByteUInt16Resampler : PointResamplerBase<sbyte, ushort>
        {
            #region Methods

            /// <summary>
            /// Same Auto resolution and dispatch as the short resampler, but the uneven-spacing
            /// mode is routed to ResampleRange.
            /// </summary>
            public sealed override void Execute(IList<sbyte> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var visibleRange = resamplingParams.PointRange;
                int pixelWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, visibleRange, pixelWidth))
                {
                    ResampleNone(xValues, yValues, visibleRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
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
                        ResampleMinMax(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Unevenly spaced sorted data gets the axis visible range so that the
                        // routine can bucket by X rather than by index.
                        ResampleRange(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, visibleRange, pixelWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, visibleRange, false, pointSeries);
                        break;
                }
            }

            #endregion
        }

        #endregion
    }
}
