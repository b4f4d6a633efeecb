using System;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

internal class ResamplingState
{
    public const int MaxPointCount = 100000;
    private readonly ResamplingParams _resamplingParams;
    private readonly IPointSeries _pointSeries;
    private ResamplingOperation _resamplingOperation;
    private int _newPointsWidth;
    private int _firstNewIndex;
    private int _lastNewIndex;
    private int _xRangeStartIndex;
    private int _xRangeEndIndex;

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

    internal int NewPointsWidth
    {
        get { return _newPointsWidth; }
        private set { _newPointsWidth = value; }
    }

    internal int FirstNewIndex
    {
        get { return _firstNewIndex; }
        private set { _firstNewIndex = value; }
    }

    internal int LastNewIndex
    {
        get { return _lastNewIndex; }
        private set { _lastNewIndex = value; }
    }

    internal int XRangeStartIndex
    {
        get { return _xRangeStartIndex; }
        private set { _xRangeStartIndex = value; }
    }

    internal int XRangeEndIndex
    {
        get { return _xRangeEndIndex; }
        private set { _xRangeEndIndex = value; }
    }

    /// <summary>
    /// Decides how the resampler brings the last point series up to date. A full resample is the
    /// default. Where the last pass may be reused and the visible range is unchanged, the points
    /// appended since then are resampled on their own and added to the series (PartialResample),
    /// or nothing is done when none was appended (NoOperation). For a partial pass NewPointsWidth
    /// is the number of pixel columns the new points span, FirstNewIndex and LastNewIndex the first
    /// and last new point, and XRangeStartIndex and XRangeEndIndex the indices whose X values
    /// bound the pass: it starts at the last point already resampled, so the new columns go on
    /// from there and a single new point still spans a range.
    /// </summary>
    /// <param name="xRange">The X range of the whole data; undefined for unsorted data</param>
    /// <param name="indexToXRange">Gives the X range of an index range</param>
    internal void Calculate(DoubleRange xRange, Func<IndexRange, DoubleRange> indexToXRange)
    {
        Operation = ResamplingOperation.FullResample;
        var pointRange = _resamplingParams.PointRange;
        var lastPointRange = _resamplingParams.LastPointRange;
        if (!CanReuseLastPass(xRange) || pointRange.Min != lastPointRange.Min || pointRange.Max < lastPointRange.Max)
        {
            return;
        }

        // A zoom changes the span, a scroll moves it: either moves every pixel column.
        var visibleRange = _resamplingParams.VisibleRange.AsDoubleRange();
        var lastVisibleRange = _resamplingParams.LastVisibleRange.AsDoubleRange();
        if (visibleRange.Min != lastVisibleRange.Min || CompareRanges(lastVisibleRange, visibleRange) != RangeComparison.None)
        {
            return;
        }

        if (pointRange.Max == lastPointRange.Max)
        {
            Operation = ResamplingOperation.NoOperation;
            return;
        }

        int viewportWidth = _resamplingParams.ViewportWidth;
        double xOffset, yOffset;
        CalculateOffsets(xRange, visibleRange, viewportWidth, out xOffset, out yOffset);

        // The data must start at the viewport's left edge and leave room at its right one.
        // Unevenly spaced X is also checked against the last pass: what it resampled must still
        // lie within the data.
        bool dataFits = _resamplingParams.IsEvenlySpacedData
            ? WeCanResampleByWhole(xOffset, yOffset)
            : WeCanResampleByOther(xRange, _pointSeries.XRange, xOffset, yOffset);

        // The pixel columns the data spans: the viewport less the room on either side of it.
        int dataColumns = (int)Math.Round(viewportWidth + xOffset - yOffset);
        if (!dataFits || !WeCanResampleByPowerOf2GivenPrecision(xRange, _resamplingParams, dataColumns))
        {
            return;
        }

        var newXRange = indexToXRange(new IndexRange(lastPointRange.Max, pointRange.Max));
        Operation = ResamplingOperation.PartialResample;
        NewPointsWidth = Math.Max(1, (int)Math.Ceiling(newXRange.Diff * viewportWidth / visibleRange.Diff));
        FirstNewIndex = lastPointRange.Max + 1;
        LastNewIndex = pointRange.Max;
        XRangeStartIndex = lastPointRange.Max;
        XRangeEndIndex = pointRange.Max;
    }

    /// <summary>
    /// Reuse is asked for by the caller and needs a last pass of the same series over the same
    /// viewport, sorted data that is neither category nor FIFO data, and a last result that may
    /// still grow.
    /// </summary>
    private bool CanReuseLastPass(DoubleRange xRange)
    {
        var resamplingParams = _resamplingParams;
        return resamplingParams.EnableExperimentalResampling && !resamplingParams.IsCategoryData && !resamplingParams.IsFifo
               && xRange.IsDefined && _pointSeries != null && _pointSeries.Count > 0 && _pointSeries.Count < MaxPointCount
               && resamplingParams.PointRange != null && resamplingParams.LastPointRange != null
               && resamplingParams.VisibleRange != null && resamplingParams.LastVisibleRange != null
               && resamplingParams.RenderableSeriesHash == resamplingParams.LastRenderableSeriesHash
               && resamplingParams.ViewportWidth == resamplingParams.LastViewportWidth;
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
            weCanResampleByPowerOf2GivenPrecision = Math.Pow(2, dxPower2Floor - resamplingParams.ResamplingPrecision) < int.MaxValue;
        }

        return weCanResampleByPowerOf2GivenPrecision;
    }

    private bool WeCanResampleByOther(DoubleRange xRange, DoubleRange pointSeriesXRange, double xOffset, double yOffset)
    {
        // Also requires the first range to contain the second range's maximum.
        return WeCanResampleByWhole(xOffset, yOffset) && 
               xRange.IsValueWithinRange(pointSeriesXRange.Max);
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
