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
      // The output is emptied first, so every path, including the early copy, fills it from
      // scratch.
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
          this.ResampleMinMaxUneven(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
          break;
        case ResamplingMode.Max:
          this.ResampleMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.MinOrMax:
          this.ResampleMinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
          break;
        case ResamplingMode.Min:
          this.ResampleMin(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.Mid:
          this.ResampleMid(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.None:
          // Unlike the early copy, this always passes false for category data.
          this.CopyPoints(xValues, yValues, pointRange, false, pointSeries);
          break;
      }
    }

    private void ResampleMax(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries ro)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int num1 = 2 * viewportResolution;
      // Bucket size in points; two buckets per pixel. Example: 10,000 points on 1,000 pixels gives
      // 10,000 / 2,000 = 5 points per bucket. This relies on ShouldResample having passed, so the
      // range holds at least num1 points; otherwise num2 would be 0 and the next division would
      // throw.
      int num2 = (max - min + 1) / num1;
      // Expected bucket count, used only to presize the output. With 5 per bucket and 10,000
      // points, that is 2,000.
      int num3 = (max - min + 1) / num2;
      ro.Capacity = num3;
      long[] numArray = yValues.ToUncheckedList<long>();
      int num4 = min;
      // Seeded with the lowest double so the first Y in each bucket always replaces it.
      double num5 = double.MinValue;
      int index1 = -1;
      int num6 = 0;
      while (num4 <= max)
      {
        double num7 = (double) numArray[num4];
        // <= keeps the last index holding the maximum when values tie.
        if (num5 <= num7)
        {
          num5 = num7;
          index1 = num4;
        }
        // A bucket is flushed after num2 points. Trailing points that do not fill a whole bucket
        // are never emitted.
        if (++num6 >= num2)
        {
          // The point is placed at the X of the bucket's last sample, or at its index for category
          // data. The index passed is the one of the maximum.
          double index2;
          if (isCategoryData)
            index2 = (double) num4;
          else
            index2 = ConvertXToDouble(xValues[num4]);
          PointSeriesExtensions.AddPoint(ro, index1, index2, num5);
          num5 = double.MinValue;
          num6 = 0;
        }
        ++num4;
      }
    }

    private void ResampleMin(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries ro)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int num1 = 2 * viewportResolution;
      int num2 = (max - min + 1) / num1;
      int num3 = (max - min + 1) / num2;
      ro.Capacity = num3;
      long[] numArray = yValues.ToUncheckedList<long>();
      int num4 = min;
      // Seeded with the highest double so the first Y in each bucket always replaces it. >= keeps
      // the last index holding the minimum on ties.
      double num5 = double.MaxValue;
      int index1 = -1;
      int num6 = 0;
      while (num4 <= max)
      {
        double num7 = (double) numArray[num4];
        if (num5 >= num7)
        {
          num5 = num7;
          index1 = num4;
        }
        if (++num6 >= num2)
        {
          double index2;
          if (isCategoryData)
            index2 = (double) num4;
          else
            index2 = ConvertXToDouble(xValues[num4]);
          PointSeriesExtensions.AddPoint(ro, index1, index2, num5);
          num5 = double.MaxValue;
          num6 = 0;
        }
        ++num4;
      }
    }

    private void ResampleMid(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries ro)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int num1 = 2 * viewportResolution;
      int num2 = (max - min + 1) / num1;
      int num3 = (max - min + 1) / num2;
      ro.Capacity = num3;
      long[] numArray = yValues.ToUncheckedList<long>();
      int num4 = min;
      double num5 = double.MaxValue;
      double num6 = double.MinValue;
      int num7 = 0;
      while (num4 <= max)
      {
        double num8 = (double) numArray[num4];
        // Tracks the running minimum and maximum of the bucket. The emitted Y is their midpoint.
        // Example: minimum 2 and maximum 10 give 6.
        num5 = num5 >= num8 ? num8 : num5;
        num6 = num6 >= num8 ? num6 : num8;
        if (++num7 >= num2)
        {
          double index;
          if (isCategoryData)
            index = (double) num4;
          else
            index = ConvertXToDouble(xValues[num4]);
          // Unlike Max and Min, the index reported is the bucket's last sample, not the source of
          // a value.
          PointSeriesExtensions.AddPoint(ro, num4, index, 0.5 * (num6 + num5));
          num5 = double.MaxValue;
          num6 = double.MinValue;
          num7 = 0;
        }
        ++num4;
      }
    }

    private IPointSeries ResampleMinMaxUneven(IList<long> xValues, IList<long> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IRange visibleRange, IPointSeries ro)
    {
      double visibleMin;
      double visibleMax;
      this.GetValueRange(xValues, pointRange, visibleRange, out visibleMin, out visibleMax);
      int max = pointRange.Max;
      int min = pointRange.Min;
      // Presizes for two points per pixel plus one spare.
      int num = viewportResolution * 2 + 1;
      ro.Capacity = num;
      this.ResampleUnevenSpacing(xValues, yValues, ro, min, max, visibleMin, visibleMax, viewportResolution, isCategoryData);
      return ro;
    }

    private void GetValueRange(IList<long> xValues, IndexRange pointRange, IRange visibleRange, out double visibleMin, out double visibleMax)
    {
      double num = ConvertXToDouble((long) xValues[pointRange.Min]);
      double max = ConvertXToDouble((long) xValues[pointRange.Max]);
      // An IndexRange holds indices, not X values, so in that case, or when no range is given, the
      // X span of the point range is used instead.
      if (visibleRange != null && !(visibleRange is IndexRange))
      {
        visibleMin = visibleRange.Min.ToDouble();
        visibleMax = visibleRange.Max.ToDouble();
      }
      else
      {
        visibleMin = num;
        visibleMax = max;
      }
    }

    /// <summary>
    /// Walks forward from the given pointers while X stays at or below xLimit and fewer than count
    /// points are read. Returns false when the run is made of NaN Y values. The scan stops early,
    /// returning at once, when the first point that flips between NaN and non-NaN is met, so a
    /// bucket never mixes gap and data points. On return, index-based outputs hold absolute indices
    /// (starting from index) and pointCount tells the caller how far to advance.
    /// </summary>
    private static unsafe bool ScanSeriesSpacing(long* xPtr, long* yPtr, int index, int count, double xLimit, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointCount)
    {
      bool flag1 = false;
      bool flag2 = true;
      pointCount = 0;
      int num3;
      maxIndex = num3 = index;
      minIndex = num3;
      double num4 = ConvertXToDouble(*xPtr);
      double num5 = ConvertYToDouble(*yPtr);
      double num7;
      maxY = num7 = num5;
      minY = num7;
      // Non-short-circuit & is used, but both operands are plain bools here, so the effect is the
      // same as &&.
      while (num4 <= xLimit & flag2)
      {
        bool flag3 = double.IsNaN(num5);
        if (pointCount == 0)
          flag1 = flag3;
        else if (flag1 != flag3)
          return !flag1;
        // Uses <= and >= so that, on ties, the later index wins for both minimum and maximum.
        if (num5 <= minY)
        {
          minIndex = index;
          minY = num5;
        }
        if (num5 >= maxY)
        {
          maxIndex = index;
          maxY = num5;
        }
        ++index;
        ++pointCount;
        flag2 = pointCount < count;
        // Pointers are advanced only while more points remain, so the scan never reads past count
        // elements.
        if (flag2)
        {
          num4 = ConvertXToDouble(*++xPtr);
          num5 = ConvertYToDouble(*++yPtr);
        }
      }
      return !flag1;
    }

    private static double ConvertXToDouble(long value)
    {
      return (double) value;
    }

    private static double ConvertYToDouble(long value)
    {
      return (double) value;
    }
  }

  private partial class LongULongResampler : PointResamplerBase<long, ulong>
  {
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
          // Mid for unsigned Y values is routed to the MinMax-named routine.
          this.ResampleUInt64MinMax(xValues, yValues, pointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
          break;
        case ResamplingMode.None:
          this.CopyPoints(xValues, yValues, pointRange, false, pointSeries);
          break;
      }
    }

    private void ResampleMaxUnsigned(IList<long> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportResolution, bool isCategoryData, IPointSeries ro)
    {
      int min = pointRange.Min;
      int max = pointRange.Max;
      int num1 = 2 * viewportResolution;
      int num2 = (max - min + 1) / num1;
      int num3 = (max - min + 1) / num2;
      ro.Capacity = num3;
      ulong[] numArray = yValues.ToUncheckedList<ulong>();
      int num4 = min;
      double num5 = double.MinValue;
      int index1 = -1;
      int num6 = 0;
      while (num4 <= max)
      {
        // A ulong above 2^53 loses precision when converted to double, so nearby large values may
        // compare equal.
        double num7 = (double) numArray[num4];
        if (num5 <= num7)
        {
          num5 = num7;
          index1 = num4;
        }
        if (++num6 >= num2)
        {
          double index2;
          if (isCategoryData)
            index2 = (double) num4;
          else
            index2 = ConvertLongToDouble(xValues[num4]);
          PointSeriesExtensions.AddPoint(ro, index1, index2, num5);
          num5 = double.MinValue;
          num6 = 0;
        }
        ++num4;
      }
    }
  }
    }
}
