/*
 * Reduces a slice of X/Y samples to about two output points per viewport pixel, for series with
 * unsigned 64-bit X and either unsigned 64-bit or signed 16-bit Y. Execute in the ulong/short
 * resampler clears the output series and copies every point when resampling isn't needed.
 * Otherwise it turns Auto into a concrete mode from the category, sorted and evenly-spaced flags
 * and dispatches to one binning method. The Min, Max and Mid binners split the index range into
 * bins with equal sample counts and write one point per full bin into the output series, the only
 * state they touch. The 64-bit Y resampler also prepares a visible X window and a pointer-based
 * scan that gathers the extremes of consecutive samples up to a given X.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Private Classes

        /// <summary>
        /// x: IUnsignedLong y: IUnsignedLong
        /// </summary>
        private partial class UInt64Resampler : PointResamplerBase<ulong, ulong>
        {
            /// <summary>
            /// Keeps the lowest Y of each bin together with that sample's index and writes one
            /// point per full bin.
            /// </summary>
            private void ResampleMin(IList<ulong> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Bin sizing traced: with pointRange 0..999 and viewportWidth 100, pointCount is
                // 1000, binCount 200, pointsPerBin 5 and arrayCapacity 200, so one point is
                // written every five samples.
                int bin0 = pointRange.Min, pointCount = pointRange.Max - bin0 + 1;
                const int binWidth = 2;
                int binCount = binWidth * viewportWidth;
                // Integer division drops the remainder: for pointCount 1003 and binCount 200,
                // pointsPerBin is still 5 and 200 bins fill, while the last 3 samples never reach
                // the emit step and add no point.
                int pointsPerBin = pointCount / binCount;
                int arrayCapacity = pointCount / pointsPerBin;

                // Capacity is set to the number of full bins, which is the number of points this
                // pass writes.
                pointSeries.Capacity = arrayCapacity;

                // Starting at double.MaxValue makes the first sample of a bin always replace it,
                // since every ulong converts to a smaller double.
                Double minY = double.MaxValue;
                int i, minIndex = -1;

                // The array is indexed with the absolute indices bin0..pointRange.Max, so it must
                // cover the whole range.
                ulong[] y = yValues.ToUncheckedList();

                // j counts samples in the current bin, while i stays an absolute index into the
                // series.
                int j = 0;
                for (i = bin0; i <= pointRange.Max; i++)
                {
                    ulong v = y[i];

                    // Using >= gives ties to the later sample: for a bin 4, 2, 2 the point takes
                    // the index of the second 2.
                    if (minY >= v)
                    {
                        minIndex = i;
                        minY = v;
                    }

                    // Reached pointsPerBin
                    // Work out the corresponding Xvalue 
                    if (++j >= pointsPerBin)
                    {
                        // The point is placed at the X of the bin's last sample. Its index is
                        // minIndex, so X and index can refer to different samples.
                        double x = isCategoryData ? i : (double) (xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        // Reset only the value. minIndex carries over, but the first sample of the
                        // next bin always overwrites it.
                        minY = double.MaxValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror of the minimum pass: keeps the highest Y per full bin and its index, with the
            /// same bin sizing and the same dropped remainder.
            /// </summary>
            private void ResampleMax(IList<ulong> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int bin0 = pointRange.Min, pointCount = pointRange.Max - bin0 + 1;
                const int binWidth = 2;
                int binCount = binWidth * viewportWidth;
                int pointsPerBin = pointCount / binCount;
                int arrayCapacity = pointCount / pointsPerBin;

                pointSeries.Capacity = arrayCapacity;

                // double.MinValue is the most negative double, below any ulong, so the first
                // sample of each bin always takes over the maximum and its index.
                Double maxY = double.MinValue;
                int i, maxIndex = -1;

                ulong[] y = yValues.ToUncheckedList();

                int j = 0;
                for (i = bin0; i <= pointRange.Max; i++)
                {
                    ulong v = y[i];

                    // <= gives ties to the later sample: for a bin 7, 9, 9 maxIndex points at the
                    // second 9.
                    if (maxY <= v)
                    {
                        maxIndex = i;
                        maxY = v;
                    }

                    // Reached pointsPerBin
                    // Work out the corresponding Xvalue 
                    if (++j >= pointsPerBin)
                    {
                        // As in the minimum pass, X comes from the bin's last sample while
                        // maxIndex may name an earlier one; category data uses the index itself as
                        // X.
                        double x = isCategoryData ? i : (double) (xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        // maxIndex is left as is because the next bin's first sample always
                        // overwrites it.
                        maxY = double.MinValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Emits for each full bin the midpoint between its lowest and highest Y, placed at the
            /// bin's last sample for both index and X.
            /// </summary>
            private void ResampleMid(IList<ulong> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int bin0 = pointRange.Min, pointCount = pointRange.Max - bin0 + 1;
                const int binWidth = 2;
                int binCount = binWidth * viewportWidth;
                int pointsPerBin = pointCount / binCount;
                int arrayCapacity = pointCount / pointsPerBin;

                pointSeries.Capacity = arrayCapacity;

                // minY tracks the bin minimum and maxY the bin maximum. Both are reset after
                // every emitted point.
                Double minY = double.MaxValue, maxY = double.MinValue;
                int i;

                ulong[] y = yValues.ToUncheckedList();

                int j = 0;
                for (i = bin0; i <= pointRange.Max; i++)
                {
                    ulong v = y[i];

                    // Running min and max over the bin; a bin of 3, 9, 5 ends with minY 3 and maxY
                    // 9.
                    minY = minY < v ? minY : v;
                    maxY = maxY > v ? maxY : v;

                    // Reached pointsPerBin
                    // Work out the corresponding Xvalue 
                    if (++j >= pointsPerBin)
                    {
                        double x = isCategoryData ? i : (double) (xValues[i]);
                        // Continuing the example, mid is 0.5 * (9 + 3) = 6, a value that need not
                        // match any sample in the bin.
                        double mid = 0.5 * (maxY + minY);
                        // Unlike the Min and Max passes, the index written is i, the same sample
                        // the X comes from.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, mid);
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Resamples the given XY values into the output <see cref="IPointSeries"/>
            /// </summary>
            private IPointSeries Resample(IList<ulong> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleXRange, IPointSeries dataPointSeries)
            {
                // Find the visible X range
                double xMin, xMax;
                // xMin and xMax bound the scan: by default the X values at the ends of pointRange,
                // or the visible range when one is given in data values.
                GetXRange(xValues, pointRange, visibleXRange, out xMin, out xMax);

                int end = pointRange.Max;
                int start = pointRange.Min;
                // Room for two points per pixel plus one; viewportWidth 400 gives capacity 801.
                int arrayCapacity = viewportWidth*2 + 1;

                dataPointSeries.Capacity = arrayCapacity;

                // The same dataPointSeries instance receives the points and is returned, so the
                // caller gets back the series it passed in.
                ResampleUnevenlySpaced(xValues, yValues, dataPointSeries, start, end, xMin, xMax, viewportWidth, isCategoryData);

                return dataPointSeries;
            }

            /// <summary>
            /// Both ends start as the X values at pointRange.Min and pointRange.Max, so those
            /// indices must lie within xValues.
            /// </summary>
            private void GetXRange(IList<ulong> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                    double xMin0 = xValues[pointRange.Min];
                    double xMax0 = xValues[pointRange.Max];

                    xMin = xMin0;
                    xMax = xMax0;

                // A non-null visible range replaces them unless it is an IndexRange, whose Min and
                // Max are used in this class as indices, not X values.
                if(visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans consecutive samples through raw pointers from the sample numbered index,
            /// stopping at the first X above xMax, after maxCount samples, or when samples switch
            /// between NaN and non-NaN. count reports how many samples formed the run, min and max
            /// its extreme Y with their indices, and the result is true when the run held numbers.
            /// With maxCount of at least one, no more than maxCount samples are read.
            /// </summary>
            private static unsafe bool TryFindExtremes(ulong* xPtr, ulong* yPtr, int index, int maxCount, double xMax, out double min, out double max, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                // If the first X already exceeds xMax the loop never runs: count stays 0, min, max
                // and both indices describe that first sample, and the result is true.
                minIndex = maxIndex = index;

                double x = XToDouble(*xPtr);
                double y = YToDouble(*yPtr);

                min = max = y;

                bool isNan = false;
                bool hasMore = true;

                while (x <= xMax && hasMore)
                {
                    // A run of NaNs and a run of values are never mixed in one bin
                    bool nextIsNan = Double.IsNaN(y);
                    // The first sample fixes whether the run is of NaNs or of numbers; a later
                    // sample of the other kind ends the run without being counted.
                    if (count == 0)
                    {
                        isNan = nextIsNan;
                    }
                    else if (isNan != nextIsNan)
                    {
                        break;
                    }

                    // <= and >= send ties to the later sample; for Y values 5, 2, 2 minIndex ends
                    // on the second 2.
                    if (y <= min)
                    {
                        minIndex = index;
                        min = y;
                    }

                    if (y >= max)
                    {
                        maxIndex = index;
                        max = y;
                    }

                    index++;
                    count++;
                    // Reaching maxCount stops the loop before the pointers move past the last
                    // allowed sample.
                    hasMore = count < maxCount;

                    if (hasMore)
                    {
                        x = XToDouble(*(++xPtr));
                        y = YToDouble(*(++yPtr));
                    }
                }

                return !isNan;
            }

            /// <summary>
            /// The ulong-to-double conversion is implicit; values above 2^53 round to the nearest
            /// representable double, so nearby large X values can compare equal.
            /// </summary>
            private static double XToDouble(ulong value)
            {
                return value;
            }

            private static double YToDouble(ulong value)
            {
                return value;
            }
        }

        /// <summary>
        /// x: IUnsignedLong y: ISignedShort
        /// </summary>
        private partial class ULongShortResampler : PointResamplerBase<ulong, short>
        {
            /// <summary>
            /// Clears the output, then either copies the range unchanged or reduces it with the
            /// mode picked below.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means every path, the default case of the switch included, starts
                // from an empty series.
                pointSeries.Clear(false);

                // When ShouldResample reports no need, the whole range is copied point for point
                // and the requested mode is ignored.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves in order: category data gets MinMax; otherwise unsorted data gets
                // None, evenly spaced sorted data MinMax, and unevenly spaced sorted data
                // MinMaxWithUnevenSpacing, so sorted timestamps with irregular gaps take the
                // viewport-based path.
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
                    // MinMax and MinOrMax share ResampleMinMax and differ only in its last flag.
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // This path also takes the visible range, which the fixed-bin methods
                        // don't use.
                        ResampleWithViewport(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    // An unrecognised mode returns with the series left empty by the Clear above.
                    default:
                        return;
                }
            }

            /// <summary>
            /// Same fixed-bin minimum pass as for ulong Y, reading short samples; each short
            /// converts to double exactly, so minY equals the chosen sample.
            /// </summary>
            private void ResampleMin(IList<ulong> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int bin0 = pointRange.Min, pointCount = pointRange.Max - bin0 + 1;
                const int binWidth = 2;
                int binCount = binWidth * viewportWidth;
                // With a 500-pixel viewport and 10,000 points: binCount 1000, pointsPerBin 10,
                // capacity 1000.
                int pointsPerBin = pointCount / binCount;
                int arrayCapacity = pointCount / pointsPerBin;

                pointSeries.Capacity = arrayCapacity;

                Double minY = double.MaxValue;
                int i, minIndex = -1;

                short[] y = yValues.ToUncheckedList();

                int j = 0;
                for (i = bin0; i <= pointRange.Max; i++)
                {
                    short v = y[i];

                    // Ties keep the later index, so in a flat bin minIndex lands on its last
                    // sample.
                    if (minY >= v)
                    {
                        minIndex = i;
                        minY = v;
                    }

                    // Reached pointsPerBin
                    // Work out the corresponding Xvalue 
                    if (++j >= pointsPerBin)
                    {
                        // X is taken at i, the bin's last sample, not at minIndex.
                        double x = isCategoryData ? i : (double) (xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        // Only minY is reset; minIndex is overwritten by the next bin's first
                        // sample because every short is below double.MaxValue.
                        minY = double.MaxValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Highest short per full bin with its index; the bin arithmetic and the dropped
            /// remainder match the minimum pass.
            /// </summary>
            private void ResampleMax(IList<ulong> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int bin0 = pointRange.Min, pointCount = pointRange.Max - bin0 + 1;
                const int binWidth = 2;
                int binCount = binWidth * viewportWidth;
                int pointsPerBin = pointCount / binCount;
                int arrayCapacity = pointCount / pointsPerBin;

                pointSeries.Capacity = arrayCapacity;

                // double.MinValue lies below short.MinValue, so the first sample of a bin always
                // becomes the maximum.
                Double maxY = double.MinValue;
                int i, maxIndex = -1;

                short[] y = yValues.ToUncheckedList();

                int j = 0;
                for (i = bin0; i <= pointRange.Max; i++)
                {
                    short v = y[i];

                    // For a bin -3, 8, 8 maxY ends at 8 with maxIndex on the second 8.
                    if (maxY <= v)
                    {
                        maxIndex = i;
                        maxY = v;
                    }

                    // Reached pointsPerBin
                    // Work out the corresponding Xvalue 
                    if (++j >= pointsPerBin)
                    {
                        double x = isCategoryData ? i : (double) (xValues[i]);
                        // Index and X can refer to different samples: maxIndex is the peak, x
                        // belongs to sample i.
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        maxY = double.MinValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Midpoint of each full bin's Y range, emitted at the bin's last sample.
            /// </summary>
            private void ResampleMid(IList<ulong> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int bin0 = pointRange.Min, pointCount = pointRange.Max - bin0 + 1;
                const int binWidth = 2;
                int binCount = binWidth * viewportWidth;
                int pointsPerBin = pointCount / binCount;
                int arrayCapacity = pointCount / pointsPerBin;

                pointSeries.Capacity = arrayCapacity;

                Double minY = double.MaxValue, maxY = double.MinValue;
                int i;

                short[] y = yValues.ToUncheckedList();

                int j = 0;
                for (i = bin0; i <= pointRange.Max; i++)
                {
                    short v = y[i];

                    // Negative shorts work as is: a bin -4, 10, 2 gives minY -4 and maxY 10.
                    minY = minY < v ? minY : v;
                    maxY = maxY > v ? maxY : v;

                    // Reached pointsPerBin
                    // Work out the corresponding Xvalue 
                    if (++j >= pointsPerBin)
                    {
                        double x = isCategoryData ? i : (double) (xValues[i]);
                        // For that bin mid is 0.5 * (10 + -4) = 3; the sum is done in double, so
                        // no short overflow occurs.
                        double mid = 0.5 * (maxY + minY);
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, mid);
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        j = 0;
                    }
                }
            }
        }
        #endregion
    }
}
