/*
 * Maps an axis's visible range onto normalized 0..1 viewport coordinates measured against the
 * axis's full data range, and turns pixel drags, zooms and recentring back into new visible
 * ranges. The constructor reads the axis VisibleRange through SetVisibleRange, which stores the
 * StartCoordinate/EndCoordinate pair. MoveRangeToCoordinates, ZoomRange and GetRangeAroundPoint
 * shift that pair by pixel offsets and then call GetRangeFromCoordinates, which converts it back
 * into a range of the same type as the axis VisibleRange. Logarithmic, index and discontinuous
 * date-time axes each take their own branch of the math. For Y axes, or flipped X axes,
 * coordinates are mirrored as 1 - x on the way in and mirrored back on the way out.
 */
using System;

using SciChart.Charting;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal class AxisViewport
{
    /// <summary>
    /// Lower bound for the start coordinate in ApplyMinMax.
    /// </summary>
    private const double MaxViewRange = 0.0;
    /// <summary>
    /// Upper bound that both coordinates are clipped and shifted against in ApplyMinMax.
    /// </summary>
    private const double MaxViewPercentage = 1.0;

    /// <summary>
    /// Minimal viewport width as a fraction of the axis length, e.g. 20 pixels on a 400 pixel axis
    /// gives 0.05.
    /// </summary>
    private readonly double _minimalDataRange;
    private readonly IAxis _axis;
    private readonly double _axisLength;
    /// <summary>
    /// Optional explicit full range. When it is set, GetDataRange uses it as-is and does not apply
    /// the axis GrowBy.
    /// </summary>
    private readonly IRange _dataRange;
    private double _max;
    private double _min;

    public AxisViewport(IAxis axis, double axisLength, double minimalDataRange, IRange dataRange = null)
    {
        _axis = axis;
        _axisLength = axisLength;
        _dataRange = dataRange;

        // A non-positive axis length gives 0, so no minimum width is enforced and the division by
        // zero is avoided.
        _minimalDataRange = axisLength > 0 ? (minimalDataRange / axisLength) : 0.0;

        SetVisibleRange(_axis.VisibleRange);
    }

    /// <summary>
    /// Creates an instance of <see cref="AxisViewport"/>
    /// </summary>
    /// <param name="axis">The axis</param>
    /// <param name="axisLength">The renderable width of the axis</param>
    /// <param name="minimalDataRange">Defines the minimal data-series range in screen coordinates</param>
    public AxisViewport(IAxis axis, double axisLength, double minimalDataRange)
    {
        // This overload leaves _dataRange null, so GetDataRange always falls back to the axis
        // DataRange plus its GrowBy.
        _axis = axis;
        _axisLength = axisLength;
        _minimalDataRange = axisLength > 0 ? (minimalDataRange / axisLength) : 0.0;

        SetVisibleRange(_axis.VisibleRange);
    }

    /// <summary>
    /// Creates an instance of <see cref="AxisViewport"/>
    /// </summary>
    /// <param name="axis">The axis</param>
    /// <param name="axisLength">The renderable width of the axis</param>
    public AxisViewport(IAxis axis, double axisLength)
        : this(axis, axisLength, 0.0)
    {
    }

    /// <summary>
    /// The minimum value in the range 0..1
    /// </summary>
    public double StartCoordinate
    {
        get { return _min; }
        private set { _min = value; }
    }

    /// <summary>
    /// The maximum value in the range 0..1
    /// </summary>
    public double EndCoordinate
    {
        get { return _max; }
        private set { _max = value; }
    }

    public double StartPixel
    {
        // Pixels from the axis start to the viewport start, e.g. StartCoordinate 0.25 on a 400
        // pixel axis gives 100; negative values become 0.
        get { return Math.Max(StartCoordinate * _axisLength, 0.0).RoundOff(); }
    }

    public double EndPixel
    {
        // Pixels from the viewport end to the far end of the axis, e.g. EndCoordinate 0.75 on 400
        // pixels gives 100.
        get { return Math.Max((1.0 - EndCoordinate) * _axisLength, 0.0).RoundOff(); }
    }

    /// <summary>
    /// Sets the start and end coordinates from the visible range in data-values
    /// </summary>
    /// <param name="visibleRange">The visible range of the viewport</param>
    public void SetVisibleRange(IRange visibleRange)
    {
        var dataRange = GetDataRange();
        // A missing or zero-width full range would make the fractions divide by zero, so the whole
        // axis is treated as visible instead.
        if (dataRange == null || visibleRange == null || dataRange.IsZero)
        {
            SetMinMaxToNoZoom();
        }
        else
        {
            SetMinMaxByRange(dataRange.AsDoubleRange(), visibleRange.AsDoubleRange());
        }
    }

    private IRange GetDataRange()
    {
        // The explicit range is preferred. It is cloned so that GrowBy works on a copy, and a
        // range that is not ICloneable yields null.
        var dataRangeCloneable = _dataRange as ICloneable ?? _axis.DataRange as ICloneable;

        var dataRange = dataRangeCloneable != null ? dataRangeCloneable.Clone() as IRange : null;

        // GrowBy padding is only added when the full range comes from the axis itself.
        if (_dataRange == null)
        {
            if (_axis.GrowBy != null && dataRange != null)
            {
                var discontinuousAxis = _axis as DiscontinuousDateTimeAxis;
                if (discontinuousAxis != null)
                {
                    // The discontinuous axis passes its calendar so the padding is computed with
                    // its gaps taken into account.
                    dataRange = dataRange.GrowBy(discontinuousAxis.GrowBy.Min, discontinuousAxis.GrowBy.Max, discontinuousAxis.Calendar);
                }
                else
                {
                    // The logarithmic base is read only when the axis reports IsLogarithmicAxis;
                    // otherwise 0.0 is passed.
                    var logarithmicBase = _axis.IsLogarithmicAxis
                        ? ((ILogarithmicAxis)_axis).LogarithmicBase : 0.0;

                    dataRange = dataRange.GrowBy(_axis.GrowBy.Min, _axis.GrowBy.Max, _axis.IsLogarithmicAxis, logarithmicBase);
                }
            }
        }
        return dataRange;
    }

    /// <summary>
    /// Resets the axis min/max to the full range
    /// </summary>
    private void SetMinMaxToNoZoom()
    {
        StartCoordinate = 0.0;
        EndCoordinate = 1.0;
    }

    /// <summary>
    /// Sets the axis min/max given the data-range 
    /// </summary>
    private void SetMinMaxByRange(DoubleRange dataRange, DoubleRange doubleRange)
    {
        var logarithmicAxis = _axis.IsLogarithmicAxis;

        double newMin;
        double newRange;
        if (logarithmicAxis)
        {
            var logarithmicBase = ((ILogarithmicAxis)_axis).LogarithmicBase;

            // Fractions are taken in log space. For example, base 10 with data 1..1000 gives a
            // width of 3, and visible 10..100 gives newMin 1/3 and newRange 2/3.
            double lgDataRange = Math.Log(dataRange.Max, logarithmicBase) - Math.Log(dataRange.Min, logarithmicBase);
            newMin = Math.Log(doubleRange.Min, logarithmicBase) - Math.Log(dataRange.Min, logarithmicBase);
            var lgMax = Math.Log(doubleRange.Max, logarithmicBase) - Math.Log(dataRange.Min, logarithmicBase);

            newMin = newMin / lgDataRange;
            newRange = lgMax / lgDataRange;
        }
        else if (_axis is IIndexAxis)
        {
            DoubleRange dataDoubleRange = dataRange.AsDoubleRange();
            var indexCalculator = _axis.GetCurrentCoordinateCalculator() as IIndexCoordinateCalculator;

            // For index axes the positions are measured in index space, so each data point takes
            // an equal share of the axis whatever its value spacing.
            var dataMax = indexCalculator.TransformDataToIndex(dataDoubleRange.Max);
            var dataMin = indexCalculator.TransformDataToIndex(dataDoubleRange.Min);
            var diff = dataMax - dataMin;

            newMin = (indexCalculator.TransformDataToIndex(doubleRange.Min) - dataMin) / diff;
            newRange = (indexCalculator.TransformDataToIndex(doubleRange.Max) - dataMin) / diff;
        }
        else
        {
            // Linear case, e.g. data 0..100 with visible 25..50 gives 0.25 and 0.5.
            double diff = dataRange.Diff;
            newMin = (doubleRange.Min - dataRange.Min) / diff;
            newRange = (doubleRange.Max - dataRange.Min) / diff;
        }

        // Despite its name, newRange holds the end fraction, not a width.
        ApplyMinMax(ref newMin, ref newRange);

        // Mirroring happens when exactly one of these holds: the axis is flipped, or it is a Y
        // axis. For example, 0.25..0.5 becomes 0.5..0.75.
        if (_axis.FlipCoordinates ^ !_axis.IsXAxis)
        {
            StartCoordinate = 1.0 - newRange;
            EndCoordinate = 1.0 - newMin;
        }
        else
        {
            StartCoordinate = newMin;
            EndCoordinate = newRange;
        }
    }

    /// <summary>
    /// Apply the given MIN / MAX with the restriction that
    /// it reaches between 0 and 1, respecting minimumRange in between
    /// </summary>
    private void ApplyMinMax(ref double min, ref double max)
    {
        min = min.Clip(0.0, MaxViewPercentage);
        max = max.Clip(0.0, MaxViewPercentage);

        var midpoint = min + (max - min)/2;

        // This allows us to have a 'minimum' distance
        // between the left and right side of the axis
        if (Math.Abs(max - min) < _minimalDataRange)
        {
            var deltaFraction = _minimalDataRange/2;
            min = midpoint - deltaFraction;
            max = midpoint + deltaFraction;
        }

        // Don't let the axis go out of bounds
        if (max > MaxViewPercentage)
        {
            var overflow = max - MaxViewPercentage;
            min -= overflow;
            max -= overflow;
            return;
        }

        if (min < MaxViewRange)
        {
            var overflow = MaxViewRange - min;
            max += overflow;
            min += overflow;
        }
    }

    public IRange GetRangeAroundPoint(double point, IRange newRange = null)
    {
        // The same pixel offset is used for both ends, so the window slides until its centre lies
        // under the point without changing width.
        var offset = GetOffsetFromCentre(point);
        return MoveRangeToCoordinates(offset, offset, newRange);
    }

    public double GetOffsetFromCentre(double point)
    {
        // Viewport centre in pixels, e.g. 0.2..0.6 on a 500 pixel axis gives 200, so a point at
        // 250 gives an offset of 50.
        var centre = (StartCoordinate + (EndCoordinate - StartCoordinate) / 2) * _axisLength;
        return point - centre;
    }

    public IRange ZoomRange(double offset, IRange range)
    {
        // The requested range is turned into a width fraction of the full range, the start is
        // moved by the clamped pixel offset, and the end is placed that width after it.
        var rawDataRange = GetDataRange();
        if (rawDataRange == null)
        {
            SetMinMaxToNoZoom();
            return null;
        }
        var dataRange = rawDataRange.AsDoubleRange();

        double min;
        double max;
        if (_axis.IsLogarithmicAxis)
        {
            var logBase = ((ILogarithmicAxis)_axis).LogarithmicBase;

            var lgDataRange = Math.Log(dataRange.Max, logBase) - Math.Log(dataRange.Min, logBase);
            // In log space only the difference max - min is used later, so the width is
            // log(max/min) divided by the log width of the full range.
            min = Math.Log(range.Min.ToDouble(), logBase) / lgDataRange;
            max = Math.Log(range.Max.ToDouble(), logBase) / lgDataRange;
        }
        else
        {
            min = range.Min.ToDouble() / dataRange.Diff;
            max = range.Max.ToDouble() / dataRange.Diff;
        }

        var size = max - min;
        var fraction = offset / _axisLength;

        // ClampOffset stops the start from moving below 0 or the end from moving past 1.
        StartCoordinate += ClampOffset(fraction);
        EndCoordinate = StartCoordinate + size;

        return GetRangeFromCoordinates(offset, offset, range);
    }

    /// <summary>
    /// Moves the left and right hand side by the given offsets in pixels
    /// </summary>
    /// <param name="minOffset">Amount to move the left hand side</param>
    /// <param name="maxOffset">Amount to move the right hand side</param>
    public IRange MoveRangeToCoordinates(double minOffset, double maxOffset, IRange newRange = null)
    {
        // Pixel offsets become fractions of the axis length, e.g. 40 pixels on 400 gives 0.1.
        var minFraction = minOffset / _axisLength;
        var maxFraction = maxOffset / _axisLength;

        var start = StartCoordinate + minFraction;
        var end = EndCoordinate + maxFraction;

        // Comparing against Double.Epsilon treats only an exact zero as "not moved".
        var isMinMoved = Math.Abs(minOffset) > Double.Epsilon;
        var isMaxMoved = Math.Abs(maxOffset) > Double.Epsilon;

        // When both edges move (a pan), each is clamped with ClampOffset. Equal offsets get the
        // same clamp, so the width is preserved.
        if (isMinMoved & isMaxMoved)
        {
            start = StartCoordinate + ClampOffset(minFraction);
            end = EndCoordinate + ClampOffset(maxFraction);
        }
        else if (isMinMoved)
        {
            // When only the left edge moves, it stays within 0 and at least the minimal width
            // before the end.
            start = start.Clip(0.0, EndCoordinate - _minimalDataRange);
        }
        else
        {
            // Reached when only the right edge moves, and also when neither does; the end stays at
            // least the minimal width past the start and no more than 1.
            end = end.Clip(StartCoordinate + _minimalDataRange, 1.0);
        }

        StartCoordinate = start;
        EndCoordinate = end;

        return GetRangeFromCoordinates(minOffset, maxOffset, newRange);
    }

    private double ClampOffset(double offset)
    {
        // Negative offsets are limited to -StartCoordinate and positive ones to 1 - EndCoordinate.
        // For example, Start 0.1 and End 0.9 turn -0.3 into -0.1 and +0.2 into 0.1.
        if (offset < 0.0 && Math.Abs(offset) > StartCoordinate)
        {
            offset = -StartCoordinate;
        }

        if (offset > 1.0 - EndCoordinate)
        {
            offset = 1.0 - EndCoordinate;
        }

        return offset;
    }

    public IRange GetRangeFromCoordinates(double minOffset, double maxOffset, IRange newRange)
    {
        IRange result = null;

        // Without a visible range there is no type to build the result from, so null is returned.
        var visibleRange = _axis != null ? _axis.VisibleRange : null;
        if (visibleRange == null)
        {
            return result;
        }

        var dataRange = GetDataRange();
        if (dataRange == null || dataRange.IsZero)
        {
            SetMinMaxToNoZoom();
            return result;
        }

        var end = EndCoordinate;
        var start = StartCoordinate;
        // Undoes the mirroring applied in SetMinMaxByRange so start and end are back in data
        // order.
        if (_axis.FlipCoordinates ^ !_axis.IsXAxis)
        {
            start = 1.0 - EndCoordinate;
            end = 1.0 - StartCoordinate;
        }

        double min;
        double max;
        if (_axis.IsLogarithmicAxis)
        {
            var logRange = GetLogarithmicRange(start, end, dataRange.AsDoubleRange());
            min = logRange.Min;
            max = logRange.Max;
        }
        else if (_axis is DiscontinuousDateTimeAxis)
        {
            // Discontinuous axes derive the range from the pixel offsets and the requested range,
            // not from the stored coordinates.
            var discontinuousRange = CalculateViewableRangeFromClickAndDrag(minOffset, maxOffset, newRange, dataRange);
            min = discontinuousRange.Min;
            max = discontinuousRange.Max;
        }
        else if (_axis is IIndexAxis)
        {
            var indexAxisRange = dataRange.AsDoubleRange();
            var indexCalculator = _axis.GetCurrentCoordinateCalculator() as IIndexCoordinateCalculator;
            var dataMin = indexCalculator.TransformDataToIndex(indexAxisRange.Min);
            var dataSize = indexCalculator.TransformDataToIndex(indexAxisRange.Max) - dataMin;

            // Inverse of the index mapping in SetMinMaxByRange: the fraction is scaled into index
            // space and then turned back into a data value.
            min = indexCalculator.TransformIndexToData(start * dataSize + dataMin);
            max = indexCalculator.TransformIndexToData(end * dataSize + dataMin);
        }
        else
        {
            var rangeDouble = dataRange.AsDoubleRange();
            var rangeDiff = rangeDouble.Diff;

            // Linear inverse, e.g. 0.25 over data 0..100 gives 25.
            min = start * rangeDiff + rangeDouble.Min;
            max = end * rangeDiff + rangeDouble.Min;
        }

        // Ranges that are empty, inverted or fail IsDefined produce null, and the caller receives
        // no range.
        if (min < max && min.IsDefined() && max.IsDefined())
        {
            // The result is built as the same range type as the axis VisibleRange, so that type is
            // preserved.
            result = RangeFactory.NewRange(_axis.VisibleRange.GetType(), min, max);
        }

        return result;
    }

    private DoubleRange CalculateViewableRangeFromClickAndDrag(double offset, double maxOffset, IRange newRange, IRange dataRange)
    {
        IRange range = _axis.VisibleRange;

        // With no requested range, the current visible range is returned unchanged.
        if (newRange == null)
        {
            return range.AsDoubleRange();
        }

        var interactivityHelper = _axis.GetCurrentInteractivityHelper();

        if (Math.Abs(offset) > Double.Epsilon)
        {
            var delta = GetDelta(offset, dataRange.AsDoubleRange());

            // return if it creates NaN as it may go through multiple properties where NaN will be processed and give an exception
            if (!delta.IsDefined())
            {
                return range.AsDoubleRange();
            }

            //if the range is being dragged (not being resized), then perform a scroll
            if (Math.Abs(offset - maxOffset) <= Double.Epsilon)
            {
                var scrolledRange = interactivityHelper.Scroll(newRange, delta);

                //avoid scrolling out of bounds
                range = interactivityHelper.ClipRange(scrolledRange, dataRange, ClipMode.ClipAtExtents);

                // CompareTo returns an int, so this test means the widths are equal. A full-width
                // result, or one whose min or max did not move, falls back to the current visible
                // range.
                if (Math.Abs(range.Diff.CompareTo(dataRange.Diff)) <= Double.Epsilon ||
                    range.Min.CompareTo(_axis.VisibleRange.Min) == 0 ||
                    range.Max.CompareTo(_axis.VisibleRange.Max) == 0)
                {
                    range = _axis.VisibleRange;
                }
            }
            else
            {
                //otherwise the range is being resized from the left
                range = interactivityHelper.ScrollInMinDirection(newRange, delta);

                //avoid scrolling out of bounds
                range = interactivityHelper.ClipRange(range, dataRange, ClipMode.ClipAtMin);

                // Keeps the right edge fixed while the left edge is resized.
                range.Max = newRange.Max;

                // If the clip left the width unchanged, the current visible range is kept.
                if (range.Diff.CompareTo(newRange.Diff) == 0)
                {
                    range = _axis.VisibleRange;
                }
            }
        }
        else if (Math.Abs(maxOffset) > Double.Epsilon)
        {
            var delta = GetDelta(maxOffset, dataRange.AsDoubleRange());

            //otherwise the range is being resized from the right
            range = interactivityHelper.ScrollInMaxDirection(newRange, delta);

            //avoid scrolling out of bounds
            range = interactivityHelper.ClipRange(range, dataRange, ClipMode.ClipAtMax);

            // Keeps the left edge fixed while the right edge is resized.
            range.Min = newRange.Min;

            if (range.Diff.CompareTo(newRange.Diff) == 0)
            {
                range = _axis.VisibleRange;
            }
        }

        return range.AsDoubleRange();
    }

    private double GetDelta(double size, DoubleRange range)
    {
        // Converts pixels to an axis fraction and then to a data width, e.g. 40 pixels on 400 over
        // a 100-unit range gives 10.
        var screenAxis = size / _axisLength;

        double pixelValue = Math.Abs(range.Diff * screenAxis);

        // The sign is the opposite of the pixel direction, and it also chooses which way to snap
        // on the calendar.
        int dateDiff = -Math.Sign(screenAxis);

        var discontinuousDateAxis = _axis as DiscontinuousDateTimeAxis;

        // with gaps, snap to the closest date of the calendar
        if (discontinuousDateAxis != null && discontinuousDateAxis.Calendar != null)
        {
            pixelValue = dateDiff > 0
                ? discontinuousDateAxis.Calendar.GetClosestBiggerDate(pixelValue.ToDateTime()).ToDouble()
                : discontinuousDateAxis.Calendar.GetClosestSmallerDate(pixelValue.ToDateTime()).ToDouble();
        }

        // The data width is turned into a pixel distance by comparing the axis coordinates of 0
        // and of that width; the result carries the opposite sign of the offset.
        var pixelZero = _axis.GetCoordinate(0);
        var pixelDiff = _axis.GetCoordinate(pixelValue);

        return dateDiff * (pixelDiff - pixelZero);
    }

    private DoubleRange GetLogarithmicRange(double start, double end, DoubleRange dataRange)
    {
        var logBase = ((ILogarithmicAxis)_axis).LogarithmicBase;

        // Log width of the full range, e.g. base 10 with data 1..1000 gives 3, so start 1/3 maps
        // back to 10^(1 + 0) = 10.
        var result = Math.Log(dataRange.Max, logBase) - Math.Log(dataRange.Min, logBase);

        var pixelMin = start * result;
        var pixelMax = end * result;

        var prePixelMin = Math.Log(dataRange.Min, logBase);

        return new DoubleRange(Math.Pow(logBase, pixelMin + prePixelMin), Math.Pow(logBase, pixelMax + prePixelMin));
    }
}
