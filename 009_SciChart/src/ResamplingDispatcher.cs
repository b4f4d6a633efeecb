/*
 * Decides whether an index range of values is too dense for a viewport and, if so, reduces it to a
 * few points per pixel using the configured mode. Resample first calls ShouldResample, which
 * compares the range length with PointCount times the viewport width. Below that threshold the
 * values pass through as a list or a double slice. Above it, the mode selects one of four bucket
 * reducers. Each reducer splits the range into equal buckets of count / threshold values and emits
 * per-bucket extrema or a midpoint. The mode is mutable state shared by every later call on the
 * instance.
 */
using System;
using System.Collections;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

/// <summary>
/// Resamples a list of values to a fixed number of points per viewport pixel, according to the <see cref="ResamplingMode"/>
/// </summary>
internal class ResamplingDispatcher : Resampler
{
    /// <summary>
    /// Points allowed per viewport pixel, at least 2 by the constructor guard; multiplied by the
    /// viewport width it gives the resampling threshold.
    /// </summary>
    private readonly int _pointCount;
    /// <summary>
    /// Not readonly because WithMode replaces it after construction.
    /// </summary>
    private ResamplingMode _mode;

    internal ResamplingDispatcher(int pointCount, ResamplingMode mode)
    {
        ArgumentGuard.Argument(pointCount, ResourceStrings.GetString(37951)).IsGreaterThanOrEqualTo(2);

        _pointCount = pointCount;
        _mode = mode;
    }

    public int PointCount
    {
        get { return _pointCount; }
    }

    public ResamplingMode Mode
    {
        get { return _mode; }
    }

    /// <summary>
    /// With 2 points per pixel and a width of 100 the threshold is 200, so the range 0..999 (1000
    /// values) is resampled and 0..199 is not.
    /// </summary>
    public bool ShouldResample(IndexRange range, int viewportWidth)
    {
        int count = range.Max - range.Min + 1;
        int threshold = _pointCount * viewportWidth;

        // Mode None never resamples, however large the range.
        return _mode != ResamplingMode.None & count > threshold;
    }

    /// <summary>
    /// Changes the mode of this same instance and returns it, so every holder of the instance sees
    /// the new mode.
    /// </summary>
    public Resampler WithMode(ResamplingMode mode)
    {
        _mode = mode;
        return this;
    }

    /// <summary>
    /// An empty list gives the range 0..-1, so the count is 0, no resampling happens and the same
    /// list comes back.
    /// </summary>
    public IList Resample(IList values, int viewportWidth)
    {
        return Resample(values, new IndexRange(0, values.Count - 1), viewportWidth);
    }

    public IList Resample(IList values, IndexRange range, int viewportWidth)
    {
        if (!ShouldResample(range, viewportWidth))
        {
            int count = range.Max - range.Min + 1;
            // When the range length equals the list length, the caller gets the original list back
            // rather than a copy.
            if (count == values.Count)
            {
                return values;
            }

            var result = new double[count];
            for (int index = range.Min, outIndex = 0; outIndex < count; index++, outIndex++)
            {
                result[outIndex] = Convert.ToDouble(values[index]);
            }

            return result;
        }

        // Matches by name prefix, so every mode whose name starts with "MinMax" takes this path.
        if (_mode.ToString().StartsWith(ResamplingMode.MinMax.ToString()))
        {
            return ResampleMinMax(values, range.Min, range.Max, viewportWidth);
        }

        if (_mode == ResamplingMode.Min)
        {
            return ResampleMin(values, range.Min, range.Max, viewportWidth);
        }

        if (_mode == ResamplingMode.Max)
        {
            return ResampleMax(values, range.Min, range.Max, viewportWidth);
        }

        if (_mode == ResamplingMode.Mid)
        {
            return ResampleMid(values, range.Min, range.Max, viewportWidth);
        }

        // Reached by any mode that resamples but matches none of the cases above.
        throw new Exception(string.Format(ResourceStrings.GetString(37922), _mode));
    }

    /// <summary>
    /// Emits a min and a max per full bucket. For 1000 values and a threshold of 200, buckets hold
    /// 5 values and the result has 2*1000/5 = 400 slots.
    /// </summary>
    private IList ResampleMinMax(IList values, int startIndex, int endIndex, int viewportWidth)
    {
        int count = endIndex - startIndex + 1;
        int threshold = _pointCount * viewportWidth;
        int bucketSize = count / threshold;
        var result = new double[2 * count / bucketSize];

        double min = double.MaxValue;
        double max = double.MinValue;
        int index = startIndex;
        int inBucket = 0;
        int outIndex = 0;
        // Last index covered by whole buckets; the count % bucketSize trailing values are handled
        // after the loop.
        int lastBucketedIndex = endIndex - count % bucketSize;

        for (; index <= lastBucketedIndex; index++)
        {
            double value = ((IComparable)values[index]).ToDouble();
            min = Math.Min(min, value);
            max = Math.Max(max, value);

            if (++inBucket < bucketSize)
            {
                continue;
            }

            result[outIndex++] = min;
            result[outIndex++] = max;
            min = double.MaxValue;
            max = double.MinValue;
            inBucket = 0;
        }

        // Returns early when there is no remainder or when the array has no free slot. For 1003
        // values, 2*1003/5 = 401 leaves one slot, and the three trailing values fill it.
        if (endIndex == lastBucketedIndex || result.Length <= outIndex)
        {
            return result;
        }

        for (; index <= endIndex; index++)
        {
            double value = ((IComparable)values[index]).ToDouble();
            min = Math.Min(min, value);
            max = Math.Max(max, value);
        }

        // Only the maximum of the trailing values is stored, in the single remaining slot.
        result[outIndex] = max;
        return result;
    }

    private IList ResampleMax(IList values, int startIndex, int endIndex, int viewportWidth)
    {
        int count = endIndex - startIndex + 1;
        int threshold = _pointCount * viewportWidth;
        int bucketSize = count / threshold;
        // Integer division drops a trailing partial bucket. For 1003 values and 5-value buckets,
        // the result has 200 slots, and the last 3 values never reach bucketSize, so they are
        // never written.
        var result = new double[count / bucketSize];

        double max = double.MinValue;
        int inBucket = 0;
        int outIndex = 0;

        for (int index = startIndex; index <= endIndex; index++)
        {
            double value = ((IComparable)values[index]).ToDouble();
            if (value > max)
            {
                max = value;
            }

            if (++inBucket < bucketSize)
            {
                continue;
            }

            result[outIndex++] = max;
            max = double.MinValue;
            inBucket = 0;
        }

        return result;
    }

    private IList ResampleMin(IList values, int startIndex, int endIndex, int viewportWidth)
    {
        int count = endIndex - startIndex + 1;
        int threshold = _pointCount * viewportWidth;
        int bucketSize = count / threshold;
        // Same sizing as ResampleMax, so a trailing partial bucket is dropped here too.
        var result = new double[count / bucketSize];

        double min = double.MaxValue;
        int inBucket = 0;
        int outIndex = 0;

        for (int index = startIndex; index <= endIndex; index++)
        {
            double value = ((IComparable)values[index]).ToDouble();
            if (value < min)
            {
                min = value;
            }

            if (++inBucket < bucketSize)
            {
                continue;
            }

            result[outIndex++] = min;
            min = double.MaxValue;
            inBucket = 0;
        }

        return result;
    }

    private IList ResampleMid(IList values, int startIndex, int endIndex, int viewportWidth)
    {
        int count = endIndex - startIndex + 1;
        int threshold = _pointCount * viewportWidth;
        int bucketSize = count / threshold;
        var result = new double[count / bucketSize];

        double min = double.MaxValue;
        double max = double.MinValue;
        int inBucket = 0;
        int outIndex = 0;

        for (int index = startIndex; index <= endIndex; index++)
        {
            double value = ((IComparable)values[index]).ToDouble();
            min = Math.Min(min, value);
            max = Math.Max(max, value);

            if (++inBucket < bucketSize)
            {
                continue;
            }

            // Midpoint of the bucket's range, not the mean of its values. Values 1, 2 and 9 give
            // 5.
            result[outIndex++] = 0.5 * (max + min);
            min = double.MaxValue;
            max = double.MinValue;
            inBucket = 0;
        }

        return result;
    }
}
