/*
 * Reduces a series with long x values and long or ulong y values to about two output points per
 * viewport pixel before drawing. Each Execute clears the caller's pointSeries and then either
 * copies the range unchanged when ShouldResample declines, or resolves Auto into a concrete mode
 * and dispatches to one bucket routine. The Max, Min and Mid routines walk the point range in
 * fixed-size buckets, set the series capacity first, and append one point per full bucket. The
 * uneven mode first works out an x range, then hands off to a spacing-aware routine that uses the
 * same pointSeries.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
  private partial class LongLongResampler : PointResamplerBase<long, long>
  {
    public sealed override void Execute(IList<long> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
    {
      IndexRange pointRange = resamplingParams.PointRange;
      // The series is cleared before either path runs, so points from an earlier pass never mix
      // with this result.
      pointSeries.Clear(false);
      if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, resamplingParams.ViewportWidth))
      {
        this.CopyPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
        return;
      }
      // Auto resolves as follows. Category data gives MinMax. Unsorted non-category data gives
      // None, which is a plain copy. Sorted, evenly spaced data gives MinMax, and sorted data with
      // uneven spacing gives MinMaxWithUnevenSpacing.
      if (resamplingMode == ResamplingMode.Auto)
        resamplingMode = resamplingParams.IsCategoryData ? ResamplingMode.MinMax : (!resamplingParams.IsSortedData ? ResamplingMode.None : (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing));
      switch (resamplingMode)
      {
        case ResamplingMode.MinMax:
          this.ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
          break;
        case ResamplingMode.MinMaxWithUnevenSpacing:
          this.ResampleMinMaxUneven(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
          break;
        case ResamplingMode.Max:
          this.ResampleMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.MinOrMax:
          // MinOrMax shares ResampleMinMax with the MinMax case and differs only in the final
          // flag, true here and false above.
          this.ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
          break;
        case ResamplingMode.Min:
          this.ResampleMin(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.Mid:
          this.ResampleMid(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.None:
          this.CopyPoints(xValues, yValues, pointRange, false, pointSeries);
          break;
      }
    }

    /// <summary>
    /// Keeps the largest y in each bucket together with its index, and takes x from the last point
    /// of the bucket. Because the test is &lt;=, the later of two equal maxima wins.
    /// </summary>
    private void ResampleMax(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries pointSeries)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int bucketCount = 2 * viewportResolution;
      // Bucket size in points; two buckets per pixel. Example: 10,000 points on 1,000 pixels gives
      // 10,000 / 2,000 = 5 points per bucket. This relies on ShouldResample having passed, so the
      // range holds at least bucketCount points; otherwise pointsPerBucket would be 0 and the next
      // division would throw.
      int pointsPerBucket = (max - min + 1) / bucketCount;
      // Worked example: 10,050 points on 1,000 pixels gives pointsPerBucket = 10,050 / 2,000 = 5
      // and resampledCount = 10,050 / 5 = 2,010, which matches the number of full buckets.
      int resampledCount = (max - min + 1) / pointsPerBucket;
      pointSeries.Capacity = resampledCount;
      long[] yArray = yValues.ToUncheckedList<long>();
      int index = min;
      // Starting from double.MinValue means the first point of every bucket replaces it, since any
      // long is larger. So maxIndex is set before each flush and -1 is never emitted.
      double maxY = double.MinValue;
      int maxIndex = -1;
      int pointsInBucket = 0;
      while (index <= max)
      {
        double y = yArray[index];
        if (maxY <= y)
        {
          maxY = y;
          maxIndex = index;
        }
        // A bucket is flushed after pointsPerBucket points. Trailing points that do not fill a whole
        // bucket are never emitted.
        if (++pointsInBucket >= pointsPerBucket)
        {
          double x;
          if (isCategoryData)
            x = index;
          else
            x = ConvertXToDouble(xValues[index]);
          // The emitted point pairs the x of the bucket's last point with the y and index of the
          // bucket's maximum, which may belong to a different point.
          PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
          maxY = double.MinValue;
          pointsInBucket = 0;
        }
        ++index;
      }
    }

    /// <summary>
    /// Mirror of ResampleMax that keeps the smallest y per bucket. Because the test is &gt;=, the
    /// later of two equal minima supplies minIndex.
    /// </summary>
    private void ResampleMin(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries pointSeries)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int bucketCount = 2 * viewportResolution;
      int pointsPerBucket = (max - min + 1) / bucketCount;
      int resampledCount = (max - min + 1) / pointsPerBucket;
      pointSeries.Capacity = resampledCount;
      long[] yArray = yValues.ToUncheckedList<long>();
      int index = min;
      // Starting from double.MaxValue means the first point of each bucket always becomes the
      // running minimum.
      double minY = double.MaxValue;
      int minIndex = -1;
      int pointsInBucket = 0;
      while (index <= max)
      {
        double y = yArray[index];
        if (minY >= y)
        {
          minY = y;
          minIndex = index;
        }
        if (++pointsInBucket >= pointsPerBucket)
        {
          double x;
          if (isCategoryData)
            x = index;
          else
            x = ConvertXToDouble(xValues[index]);
          PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
          minY = double.MaxValue;
          pointsInBucket = 0;
        }
        ++index;
      }
    }

    /// <summary>
    /// Emits the midpoint of each bucket's y range, not the mean. For example, bucket values 2, 8
    /// and 5 give 0.5 * (8 + 2) = 5. The index and x both come from the bucket's last point.
    /// </summary>
    private void ResampleMid(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries pointSeries)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int bucketCount = 2 * viewportResolution;
      int pointsPerBucket = (max - min + 1) / bucketCount;
      int resampledCount = (max - min + 1) / pointsPerBucket;
      pointSeries.Capacity = resampledCount;
      long[] yArray = yValues.ToUncheckedList<long>();
      int index = min;
      double minY = double.MaxValue;
      double maxY = double.MinValue;
      int pointsInBucket = 0;
      while (index <= max)
      {
        double y = yArray[index];
        minY = minY >= y ? y : minY;
        maxY = maxY >= y ? maxY : y;
        if (++pointsInBucket >= pointsPerBucket)
        {
          double x;
          if (isCategoryData)
            x = index;
          else
            x = ConvertXToDouble(xValues[index]);
          // minY and maxY are reset right after this, so each bucket's midpoint uses only its own
          // points.
          PointSeriesExtensions.AddPoint(pointSeries, index, x, 0.5 * (maxY + minY));
          minY = double.MaxValue;
          maxY = double.MinValue;
          pointsInBucket = 0;
        }
        ++index;
      }
    }

    /// <summary>
    /// Works out the x range to spread over the viewport, sizes the series, then delegates to
    /// ResampleUnevenSpacing and returns the same pointSeries it was given.
    /// </summary>
    private IPointSeries ResampleMinMaxUneven(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
    {
      double visibleMin;
      double visibleMax;
      this.GetValueRange(xValues, pointRange, visibleRange, out visibleMin, out visibleMax);
      int max = pointRange.Max;
      int min = pointRange.Min;
      // One slot more than two per pixel. For example, 800 pixels gives 1,601.
      int capacity = viewportResolution * 2 + 1;
      pointSeries.Capacity = capacity;
      this.ResampleUnevenSpacing(xValues, yValues, pointSeries, min, max, visibleMin, visibleMax, viewportResolution, isCategoryData);
      return pointSeries;
    }

    /// <summary>
    /// An IndexRange holds indices rather than x values, and a null range holds nothing, so both
    /// fall back to the x values at the first and last points of pointRange. Both indices must be
    /// valid in xValues, because they are read before the check.
    /// </summary>
    private void GetValueRange(IList<long> xValues, IndexRange pointRange, IRange visibleRange, out double visibleMin, out double visibleMax)
    {
      double min = ConvertXToDouble(xValues[pointRange.Min]);
      double max = ConvertXToDouble(xValues[pointRange.Max]);
      if (visibleRange != null && !(visibleRange is IndexRange))
      {
        visibleMin = visibleRange.Min.ToDouble();
        visibleMax = visibleRange.Max.ToDouble();
      }
      else
      {
        visibleMin = min;
        visibleMax = max;
      }
    }

    /// <summary>
    /// Scans forward from the given pointers while x &lt;= xLimit and fewer than count points have
    /// been read, tracking the min and max y and their indices. It stops before the first point
    /// whose NaN state differs from the first point's, so that point is not counted and can start
    /// the next run. It returns true for a run of numbers and false for a run of NaNs. The first x
    /// and y are read before any count check, so at least one element must be readable. If the
    /// first x already exceeds xLimit, pointCount is 0 and minY and maxY hold the first y.
    /// </summary>
    private static unsafe bool ScanSeriesSpacing(long* xPtr, long* yPtr, int index, int count, double xLimit, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointCount)
    {
      bool isNaNRun = false;
      bool hasMore = true;
      pointCount = 0;
      maxIndex = minIndex = index;
      double x = ConvertXToDouble(*xPtr);
      double y = ConvertYToDouble(*yPtr);
      maxY = minY = y;
      while (x <= xLimit & hasMore)
      {
        // A long converted to double is never NaN, so for this type isNaNRun stays false and the
        // result is true.
        bool isNaN = double.IsNaN(y);
        if (pointCount == 0)
          isNaNRun = isNaN;
        else if (isNaNRun != isNaN)
          return !isNaNRun;
        if (y <= minY)
        {
          minIndex = index;
          minY = y;
        }
        if (y >= maxY)
        {
          maxIndex = index;
          maxY = y;
        }
        ++index;
        ++pointCount;
        // hasMore stops the pointers from advancing past the count elements the caller made
        // available.
        hasMore = pointCount < count;
        if (hasMore)
        {
          x = ConvertXToDouble(*++xPtr);
          y = ConvertYToDouble(*++yPtr);
        }
      }
      return !isNaNRun;
    }

    /// <summary>
    /// long to double is exact only up to 2^53; beyond that low bits are rounded away, so 2^53 + 1
    /// becomes 2^53.
    /// </summary>
    private static double ConvertXToDouble(long value)
    {
      return value;
    }

    private static double ConvertYToDouble(long value)
    {
      return value;
    }
  }

  private partial class LongULongResampler : PointResamplerBase<long, ulong>
  {
    /// <summary>
    /// Same flow as the long-y Execute. Here Max, Min, Mid and MinMaxWithUnevenSpacing dispatch to
    /// routines written for ulong y values.
    /// </summary>
    public sealed override void Execute(IList<long> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
    {
      IndexRange pointRange = resamplingParams.PointRange;
      pointSeries.Clear(false);
      if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, resamplingParams.ViewportWidth))
      {
        this.CopyPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
        return;
      }
      if (resamplingMode == ResamplingMode.Auto)
        resamplingMode = resamplingParams.IsCategoryData ? ResamplingMode.MinMax : (!resamplingParams.IsSortedData ? ResamplingMode.None : (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing));
      switch (resamplingMode)
      {
        case ResamplingMode.MinMax:
          this.ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
          break;
        case ResamplingMode.MinMaxWithUnevenSpacing:
          this.ResampleUInt64MinMaxUneven(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
          break;
        case ResamplingMode.Max:
          this.ResampleMaxUnsigned(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.MinOrMax:
          this.ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
          break;
        case ResamplingMode.Min:
          this.ResampleUInt64Min(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.Mid:
          // Mid in this class is served by ResampleUInt64MinMax rather than a routine named Mid.
          this.ResampleUInt64MinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.None:
          this.CopyPoints(xValues, yValues, pointRange, false, pointSeries);
          break;
      }
    }

    /// <summary>
    /// Same bucket walk as ResampleMax, with y read from ulong values. Starting from
    /// double.MinValue still lets each bucket's first point become the running maximum, because
    /// every ulong is at least 0.
    /// </summary>
    private void ResampleMaxUnsigned(IList<long> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries pointSeries)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int bucketCount = 2 * viewportResolution;
      int pointsPerBucket = (max - min + 1) / bucketCount;
      int resampledCount = (max - min + 1) / pointsPerBucket;
      pointSeries.Capacity = resampledCount;
      ulong[] yArray = yValues.ToUncheckedList<ulong>();
      int index = min;
      double maxY = double.MinValue;
      int maxIndex = -1;
      int pointsInBucket = 0;
      while (index <= max)
      {
        // Converting ulong to double rounds values above 2^53, so neighbouring large y values can
        // compare as equal.
        double y = yArray[index];
        if (maxY <= y)
        {
          maxY = y;
          maxIndex = index;
        }
        if (++pointsInBucket >= pointsPerBucket)
        {
          double x;
          if (isCategoryData)
            x = index;
          else
            x = ConvertLongToDouble(xValues[index]);
          PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
          maxY = double.MinValue;
          pointsInBucket = 0;
        }
        ++index;
      }
    }
  }
    }
}
