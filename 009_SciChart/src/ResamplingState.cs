using System;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

internal class ResamplingState
{
    public const int MaxPointCount = 100000;
    private readonly ResamplingParams _resamplingParams;
    private readonly IPointSeries _pointSeries;
    private ResamplingOperation _resamplingOperation;
    private int _sourcePos;
    private int _destPos;
    private int _destStartPos;
    private int _halfDestPointsCount;
    private int _destPointCount;

    public ResamplingState(IPointSeries pointSeries, ResamplingParams resamplingParams)
    {
        ArgumentGuard.NotNull(resamplingParams, ResourceStrings.GetString(38633));
        _resamplingParams = resamplingParams;
        _pointSeries = pointSeries;
    }

    internal ResamplingOperation Operation
    {
        get { return _resamplingOperation; }
        private set { _resamplingOperation = value; }
    }

    internal int StartIndex
    {
        get { return _sourcePos; }
        private set { _sourcePos = value; }
    }

    internal int EndIndex
    {
        get { return _destPos; }
        private set { _destPos = value; }
    }

    internal int PointCount
    {
        get { return _destStartPos; }
        private set { _destStartPos = value; }
    }

    internal int OutputCount
    {
        get { return _halfDestPointsCount; }
        private set { _halfDestPointsCount = value; }
    }

    internal int Remainder
    {
        get { return _destPointCount; }
        private set { _destPointCount = value; }
    }

    /// <summary>
    /// Calculates whether we can resample by a power-of-two, by checking the values are within a range
    /// when raised by a power of 2.
    /// </summary>
    /// <param name="xRange">The visible range being resampled</param>
    /// <param name="resamplingParams">The parameters providing the resampling precision</param>
    /// <param name="adjustedDestPointCount">The number of data points resampled to</param>
    private bool WeCanResampleByPowerOf2GivenPrecision(DoubleRange xRange, ResamplingParams resamplingParams, int adjustedDestPointCount)
    {
        bool weCanResampleByPowerOf2GivenPrecision = false;
        // Width of one output bucket in X units; a range of 0 to 1000 over 500 points gives 2.
        var dx = (xRange.Max - xRange.Min) / adjustedDestPointCount;
        // An empty or reversed range, or a non-positive point count, gives no positive width and
        // returns false.
        if (dx > 0.0)
        {
            // For dx 2 this is 1, since log2(2) is 1.
            var dxPower2Floor = Math.Floor(Math.Log(dx, 2));
            // The bucket size lowered by the precision as a power of two must stay under
            // int.MaxValue; dx 2 with precision 1 gives 2^0, which passes.
            weCanResampleByPowerOf2GivenPrecision = Math.Pow(2, dxPower2Floor - resamplingParams.ResamplingPrecision) < 2147483647.0;
        }

        return weCanResampleByPowerOf2GivenPrecision;
    }

    private bool WeCanResampleByOther(DoubleRange xRange, DoubleRange xRange2, double xOffset, double yOffset)
    {
        // Also requires the first range to contain the second range's maximum.
        return WeCanResampleByWhole(xOffset, yOffset) && 
               xRange.IsValueWithinRange(xRange2.Max);
    }

    private bool WeCanResampleByWhole(double xOffset, double yOffset)
    {
        return xOffset > -0.5 && yOffset > 0;
    }

    /// <summary>
    /// Calculates the x and y offset.
    /// </summary>
    private void CalculateOffsets(DoubleRange dataSeriesRange, DoubleRange visibleRange, int destPointCount, out double xOffset, out double yOffset)
    {
        double indexXPixel = visibleRange.Min - dataSeriesRange.Min;
        // Offsets are in output points: visible 10 to 20 over data 0 to 20 with 100 points gives
        // xOffset 100 and yOffset 0.
        xOffset = destPointCount * indexXPixel / visibleRange.Diff;

        double indexYPixel = visibleRange.Max - dataSeriesRange.Max;
        yOffset = destPointCount * indexYPixel / visibleRange.Diff;
    }

    public void Reset()
    {
    }

    internal static RangeComparison CompareRanges(DoubleRange srcRange, DoubleRange dstRange)
    {
        if (srcRange == null || dstRange == null)
        {
            return RangeComparison.None;
        }

        var diff = dstRange.Diff - srcRange.Diff;
        // Spans equal within double.Epsilon count as unchanged.
        if (Math.Abs(diff) < Double.Epsilon)
        {
            return RangeComparison.None;
        }

        // A wider destination span is ScaleUp, a narrower one ScaleDown.
        return dstRange.Diff > srcRange.Diff ? RangeComparison.ScaleUp : RangeComparison.ScaleDown;
    }
}
