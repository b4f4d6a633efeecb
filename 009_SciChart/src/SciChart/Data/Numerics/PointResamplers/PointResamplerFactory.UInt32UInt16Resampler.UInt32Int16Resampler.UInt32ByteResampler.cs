/*
 * Resamplers for series with uint X values and ushort, short or byte Y values, nested in the
 * factory, reduce an index range of points to roughly two per pixel of viewport width and append
 * the result to a point series. Execute clears that series, resolves the Auto mode from the
 * category, sorted and evenly-spaced flags, and dispatches to one reducing method. The Max, Min
 * and Mid methods split the range into equal buckets of count / (2 * viewportWidth) samples and
 * emit one point per full bucket. The uneven-spacing path computes X bounds and hands off to a
 * grouping routine. The scan helpers walk raw X and Y pointers in step to find the Y extremes
 * before an X limit.
 */
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UInt32UInt16Resampler : PointResamplerBase<uint, ushort>
        {
            /// <summary>
            /// Reads the point range and viewport width from resamplingParams and writes every
            /// output point into pointSeries; nothing is returned, so the caller reads the result
            /// from the series it passed in.
            /// </summary>
            public sealed override void Execute(System.Collections.Generic.IList<uint> xValues,
                System.Collections.Generic.IList<ushort> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;

                int viewportWidth = resamplingParams.ViewportWidth;

                // Clearing comes before both branches, so the series holds only this call's output
                // and each path below only appends.
                pointSeries.Clear(false);

                // When no resampling is needed, the whole index range goes out unreduced, and the
                // category flag from resamplingParams is honoured.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    UnResampled(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    // Auto resolves as follows: category data gives MinMax; non-category data that
                    // is unsorted gives None; sorted and evenly spaced gives MinMax; sorted but
                    // unevenly spaced gives MinMaxWithUnevenSpacing.
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        if (!resamplingParams.IsCategoryData)
                        {
                            if (!resamplingParams.IsSortedData)
                                resamplingMode = ResamplingMode.None;
                            else if (resamplingParams.IsEvenlySpacedData)
                                resamplingMode = ResamplingMode.MinMax;
                            else
                                resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                        else
                            resamplingMode = ResamplingMode.MinMax;
                    }

                    // There is no default case, so a mode other than the seven listed adds no
                    // point and the series stays empty after the Clear above.
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            MinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleUnevenSpacing(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            MaxResample(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            MinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            MinResample(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            MidResample(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            // This call passes false for the category flag whatever
                            // resamplingParams.IsCategoryData holds, unlike the unresampled call
                            // in the first branch.
                            UnResampled(xValues, yValues, indexRange, false, pointSeries);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Emits one point per full bucket, carrying the bucket's largest Y, the index where it
            /// occurred, and the X of the bucket's last sample.
            /// </summary>
            private void MaxResample(System.Collections.Generic.IList<uint> xValues, System.Collections.Generic.IList<ushort> yValues, IndexRange indexRange,
               int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int xIndexMax = indexRange.Max;
                int xIndexMin = indexRange.Min;
                // The bucket count is twice the viewport width, so the output aims at two points
                // per pixel.
                int bucketCount = 2 * viewportWidth;

                int count = xIndexMax - xIndexMin + 1;
                // With 10000 points and viewportWidth 500: bucketCount = 1000, pointsPerBucket
                // = 10, resampledCount = 1000.
                int pointsPerBucket = count / bucketCount;
                int resampledCount = count / pointsPerBucket;

                // Capacity is preset to the number of full buckets, which is the number of points
                // the loop below adds.
                pointSeries.Capacity = resampledCount;

                // Starting at double.MinValue means the first sample of each bucket always
                // replaces it, so yIndexMax is set before any point is emitted.
                double max = double.MinValue;

                int yIndexMax = -1;

                // The array is indexed by absolute position i, starting at xIndexMin, not from
                // zero.
                ushort[] yValuesChecked = yValues.ToUncheckedList();

                int j = 0;

                for (int i = xIndexMin; i <= xIndexMax; i++)
                {
                    ushort yValue_max = yValuesChecked[i];

                    // The >= comparison makes ties pick the later index: for a bucket 3, 7, 7 the
                    // emitted index is that of the second 7.
                    if (yValue_max >= max)
                    {
                        yIndexMax = i;
                        max = yValue_max;
                    }

                    // A point is emitted only after every pointsPerBucket samples. Samples after the
                    // last full bucket add no point.
                    if (++j < pointsPerBucket)
                    {
                        continue;
                    }

                    // X comes from the bucket's last sample (its index for category data), while Y
                    // and the stored index come from the maximum, so they can refer to different
                    // samples.
                    double x = isCategoryData ? i : ConvertUInt32(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, yIndexMax, x, max);

                    // Only max is reset; yIndexMax needs no reset because every ushort is at least
                    // double.MinValue, so the next bucket's first sample overwrites it.
                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Mirror of MaxResample that keeps each full bucket's smallest Y and its index, with X
            /// taken from the bucket's last sample.
            /// </summary>
            private void MinResample(System.Collections.Generic.IList<uint> xValues, System.Collections.Generic.IList<ushort> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int xIndexMax = indexRange.Max;
                int xIndexMin = indexRange.Min;
                int bucketCount = 2 * viewportWidth;

                int count = xIndexMax - xIndexMin + 1;
                // Same sizing as MaxResample: pointsPerBucket samples per output point, and resampledCount
                // output points.
                int pointsPerBucket = count / bucketCount;
                int resampledCount = count / pointsPerBucket;

                pointSeries.Capacity = resampledCount;

                // Starting at double.MaxValue guarantees that each bucket's first sample replaces
                // it, so yIndexMin is always set before emission.
                double min = double.MaxValue;

                int yIndexMin = -1;

                ushort[] yValuesChecked = yValues.ToUncheckedList();

                int j = 0;

                for (int i = xIndexMin; i <= xIndexMax; i++)
                {
                    ushort yValue_min = yValuesChecked[i];

                    // The <= comparison makes ties pick the later index, matching the >= rule in
                    // MaxResample.
                    if (yValue_min <= min)
                    {
                        yIndexMin = i;
                        min = yValue_min;
                    }

                    // Only full buckets of pointsPerBucket samples produce a point. A trailing partial
                    // bucket is dropped.
                    if (++j < pointsPerBucket)
                    {
                        continue;
                    }

                    // As in MaxResample, X belongs to the last sample of the bucket rather than to
                    // the sample holding the minimum.
                    double x = isCategoryData ? i : ConvertUInt32(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, yIndexMin, x, min);

                    min = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Emits one point per full bucket whose Y is the midpoint of that bucket's minimum and
            /// maximum, not the mean of its samples.
            /// </summary>
            private void MidResample(System.Collections.Generic.IList<uint> xValues, System.Collections.Generic.IList<ushort> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int xIndexMax = indexRange.Max;
                int xIndexMin = indexRange.Min;
                int bucketCount = 2 * viewportWidth;

                int count = xIndexMax - xIndexMin + 1;
                // Sizing matches MaxResample: with 3000 points and viewportWidth 500, bucketCount
                // is 1000, pointsPerBucket is 3 and resampledCount is 1000.
                int pointsPerBucket = count / bucketCount;
                int resampledCount = count / pointsPerBucket;

                pointSeries.Capacity = resampledCount;

                double min = double.MaxValue;
                double max = double.MinValue;

                ushort[] yValuesChecked = yValues.ToUncheckedList();

                int j = 0;

                for (int i = xIndexMin; i <= xIndexMax; i++)
                {
                    ushort yValue_mid = yValuesChecked[i];

                    // Running extremes for the current bucket, reset after each emitted point.
                    min = yValue_mid < min ? yValue_mid : min;
                    max = yValue_mid > max ? yValue_mid : max;

                    if (++j < pointsPerBucket)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertUInt32(xValues[i]);
                    // The stored index and X both belong to the bucket's last sample; for Y values
                    // 4, 10 and 7 the emitted Y is 0.5 * (10 + 4) = 7.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Builds the X bounds, sizes the series, and leaves the bucketing to
            /// GroupbyWithUnevenSpacing, which receives the absolute index range and the viewport
            /// width.
            /// </summary>
            private IPointSeries ResampleUnevenSpacing(System.Collections.Generic.IList<uint> xValues, System.Collections.Generic.IList<ushort> yValues,
                IndexRange indexRange, int viewportWidth, bool isCategoryData, IRange range, IPointSeries pointSeries)
            {
                double rangeMin, rangeMax;
                GetXBounds(xValues, indexRange, range, out rangeMin, out rangeMax);

                var indexMax = indexRange.Max;

                var indexMin = indexRange.Min;

                // The capacity is one more than two points per pixel of viewport width.
                int capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;
                
                GroupbyWithUnevenSpacing(xValues, yValues, pointSeries, indexMin, indexMax, rangeMin, rangeMax, viewportWidth, isCategoryData);

                // Returns the same series instance that was passed in; Execute ignores this value.
                return pointSeries;
            }

            /// <summary>
            /// Gets the range's min/max into X values
            /// </summary>
            private void GetXBounds(System.Collections.Generic.IList<uint> xValues, IndexRange indexRange, IRange range, out double rangeMin, out double rangeMax)
            {
                // By default the bounds are the X values at the two ends of the index range.
                rangeMin = ConvertUInt32(xValues[indexRange.Min]);
                rangeMax = ConvertUInt32(xValues[indexRange.Max]);

                // A non-null range replaces these bounds with its own Min and Max, unless it is an
                // IndexRange, whose Min and Max are point indices rather than X values.
                if (range != null && !(range is IndexRange))
                {
                    rangeMin = range.Min.ToDouble();
                    rangeMax = range.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks X and Y in step from index, for at most count samples, stopping before the
            /// first X above xMax. It returns the Y extremes with their absolute indices, and
            /// countFound holds the number of samples consumed. Example: index 5, count 4, xMax 12,
            /// X values 10, 11, 12, 13 and Y values 3, 8, 8, 1 give countFound 3, minY 3 at index
            /// 5, and maxY 8 at index 7.
            /// </summary>
            private static unsafe bool ScanMinMaxUInt16(uint* xValuesPointer, ushort* yValuesPointer, int index, int count, double xMax, out double minY, out double maxY, out int yIndexMin, out int yIndexMax, out int countFound)
            {
                double xValue, yValue;
                bool isNaN, isNaNRun = false, hasMore = true;

                countFound = 0;

                // The extremes start at the first sample, so if its X already exceeds xMax, the
                // outputs describe that sample and countFound stays 0.
                yIndexMin = yIndexMax = index;

                xValue = ConvertUInt32(*xValuesPointer);
                yValue = ConvertUInt16(*yValuesPointer);

                minY = maxY = yValue;

                while (xValue <= xMax && hasMore)
                {
                    // A ushort converts to a finite double, so isNaN is false for every sample
                    // here, the NaN-run break never fires, and the method returns true.
                    isNaN = double.IsNaN(yValue);    // cache the nan value for comparison later

                    if (countFound == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        // A run covers samples that are either all NaN or all non-NaN; the first
                        // change ends the scan before that sample is counted.
                        break;
                    }

                    if (yValue <= minY)
                    {
                        yIndexMin = index;
                        minY = yValue;
                    }

                    if (yValue >= maxY)
                    {
                        yIndexMax = index;
                        maxY = yValue;
                    }
                    index++;

                    countFound = countFound + 1;

                    hasMore = countFound < count;

                    // Pointers advance only while samples remain, so nothing past the count-th
                    // element is read.
                    if (hasMore)
                    {
                        xValuesPointer++;
                        yValuesPointer++;

                        xValue = ConvertUInt32(*xValuesPointer);
                        yValue = ConvertUInt16(*yValuesPointer);
                    }
                }

                // The return value reports whether the run consisted of non-NaN values.
                return !isNaNRun;
            }

            /// <summary>
            /// Both widenings are exact, since every uint and ushort fits within a double's 53-bit
            /// mantissa.
            /// </summary>
            private static double ConvertUInt32(uint x) { return x; }
            private static double ConvertUInt16(ushort y) { return y; }
        }

        private partial class UInt32Int16Resampler : PointResamplerBase<uint, short>
        {
            /// <summary>
            /// Same scan as ScanMinMaxUInt16, but for signed short Y values. Negative values
            /// compare as ordinary doubles, so for Y values -5, 2 and -5 the minimum lands at the
            /// later -5.
            /// </summary>
            private static unsafe bool ScanMinMaxInt16(uint* xValuesPointer, short* yValuesPointer, int index, int count, double xMax, out double minY, out double maxY, out int yIndexMin, out int yIndexMax, out int countFound)
            {
                double xValue, yValue;
                bool isNaN, isNaNRun = false, hasMore = true;

                countFound = 0;

                yIndexMin = yIndexMax = index;

                xValue = ConvertUInt32(*xValuesPointer);
                yValue = ConvertInt16(*yValuesPointer);

                minY = maxY = yValue;

                while (xValue <= xMax && hasMore)
                {
                    // Every short also converts to a finite double, so the run never breaks on NaN
                    // and the method returns true.
                    isNaN = double.IsNaN(yValue);    // cache the nan value for comparison later

                    if (countFound == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    if (yValue <= minY)
                    {
                        yIndexMin = index;
                        minY = yValue;
                    }

                    if (yValue >= maxY)
                    {
                        yIndexMax = index;
                        maxY = yValue;
                    }
                    index++;

                    countFound = countFound + 1;

                    hasMore = countFound < count;

                    if (hasMore)
                    {
                        xValuesPointer++;
                        yValuesPointer++;

                        xValue = ConvertUInt32(*xValuesPointer);
                        yValue = ConvertInt16(*yValuesPointer);
                    }
                }

                return !isNaNRun;
            }

            private static double ConvertUInt32(uint x) { return x; }
            /// <summary>
            /// The widening is exact for the full short range, negatives included.
            /// </summary>
            private static double ConvertInt16(short y) { return y; }
        }

        private partial class UInt32ByteResampler : PointResamplerBase<uint, byte>
        {
            /// <summary>
            /// Uses the same clearing, the same Auto resolution and the same dispatch as the
            /// UInt32UInt16Resampler version, but routes the uneven-spacing, Max, Min and Mid modes
            /// to ResampleRange, ResampleMax, ResampleMin and ResampleMid.
            /// </summary>
            public sealed override void Execute(System.Collections.Generic.IList<uint> xValues,
                System.Collections.Generic.IList<byte> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;

                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    UnResampled(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        if (!resamplingParams.IsCategoryData)
                        {
                            if (!resamplingParams.IsSortedData)
                                resamplingMode = ResamplingMode.None;
                            else if (resamplingParams.IsEvenlySpacedData)
                                resamplingMode = ResamplingMode.MinMax;
                            else
                                resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                        else
                            resamplingMode = ResamplingMode.MinMax;
                    }

                    // As in the ushort version, this switch has no default case, so an unlisted
                    // mode leaves the cleared series empty.
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            MinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleRange(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            MinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            // The category flag is again passed as false here, whatever
                            // resamplingParams holds.
                            UnResampled(xValues, yValues, indexRange, false, pointSeries);
                            break;
                    }
                }
            }
        }
    }
}
