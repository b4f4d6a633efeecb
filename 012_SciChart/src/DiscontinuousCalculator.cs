/*
 * Maps DateTime values, carried as doubles, to pixels along a calendar through which distance is
 * measured, and maps pixels back. Each value is measured as a calendar distance from
 * DateTime.MinValue. The distances of the visible bounds are cached once, and a linear scale is
 * applied between them, so the visible minimum lands at pixel 0 plus CoordinatesOffset and the
 * visible maximum lands at _size. The reverse direction and panning step forward from a start date
 * with the calendar's GetValueByOffset. Native calculation is turned off, so every conversion runs
 * through these managed methods.
 */
using System;
using SciChart.Charting2D.Interop;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class DiscontinuousCalculator : CoordinateCalculatorBase, IDiscontinuousCoordinateCalculator
{
    /// <summary>
    /// Pixel extent after adding ViewportOffset. With the default offset of -1, a size of 101 gives
    /// 100.
    /// </summary>
    private readonly double _size;
    /// <summary>
    /// Calendar distance from DateTime.MinValue to VisibleMin, computed once in the constructor.
    /// </summary>
    private readonly double _viewportDataRangeMin;
    /// <summary>
    /// Reciprocal of _size, used to turn a pixel position into a fraction of the visible calendar
    /// span.
    /// </summary>
    private readonly double _viewportUnitsInCoordinate;
    /// <summary>
    /// Pixels per unit of calendar distance. If both visible bounds have the same distance, this
    /// divides by zero and gives infinity or NaN.
    /// </summary>
    private readonly double _dpScale;
    private readonly double _viewportDataRangeMax;
    private readonly IDiscontinuousDateTimeCalendar _calendar;

    public DiscontinuousCalculator(
        IDiscontinuousDateTimeCalendar calendar, 
        double size, 
        double visibleMin, 
        double visibleMax, 
        bool isXAxis,
        bool isHorizontalAxis,
        bool hasFlippedCoordinates,
        int viewportOffset = -1
        )
    {
        IsDiscontinuousAxisCalculator = true;
        IsXAxisCalculator = isXAxis;
        IsHorizontalAxisCalculator = isHorizontalAxis;
        HasFlippedCoordinates = hasFlippedCoordinates;
        ViewportOffset = viewportOffset;
        Size = size;
        _size = size + ViewportOffset;
        _calendar = calendar;
        // Both bounds are measured with the flag set to true, as in GetExactCoordinate.
        // GetCoordinate and GetCoordinates pass false.
        _viewportDataRangeMin = _calendar.GetDiffBetweenValues(DateTime.MinValue, IComparableExtensions.ToDateTime(visibleMin), true);
        _viewportDataRangeMax = _calendar.GetDiffBetweenValues(DateTime.MinValue, IComparableExtensions.ToDateTime(visibleMax), true);
        VisibleMin = visibleMin;
        VisibleMax = visibleMax;
        _dpScale = _size/(_viewportDataRangeMax - _viewportDataRangeMin);
        
        _viewportUnitsInCoordinate = 1/_size;
    }

    public override bool CanSupportNativeCoordinateCalculation
    {
        get { return false; }
    }

    /// <summary>
    /// The original calendar object from which this calculator holds a view
    /// </summary>
    public IDiscontinuousDateTimeCalendar Calendar
    {
        get
        {
            return _calendar;
        }
    }

    public double GetExactCoordinate(DateTime dataValue)
    {
        return GetExactCoordinate(dataValue.ToDouble());
    }

    /// <summary>
    /// Uses the same flag as the cached bounds, so the visible minimum maps to exactly
    /// CoordinatesOffset and the visible maximum to _size plus CoordinatesOffset.
    /// </summary>
    public double GetExactCoordinate(double dataValue)
    {
        var viewPortSecondsDiff = _calendar.GetDiffBetweenValues(DateTime.MinValue, IComparableExtensions.ToDateTime(dataValue), true);
        return _size - (_viewportDataRangeMax - viewPortSecondsDiff)*_dpScale + CoordinatesOffset;
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate((double) dataValue.Ticks);
    }

    public override double GetCoordinate(double dataValue)
    {
        var dataDiff = _calendar.GetDiffBetweenValues(DateTime.MinValue, IComparableExtensions.ToDateTime(dataValue), false);
        // Example: _size 100, bound distances 0 and 50, so _dpScale is 2. A value at distance 25
        // gives 100 - (50 - 25) * 2 = 50.
        return _size - (_viewportDataRangeMax - dataDiff)*_dpScale + CoordinatesOffset;
    }

    public sealed override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        // The per-call offset is added to CoordinatesOffset once, outside the loop. Only the first
        // count entries are read and written.
        var realOffset = CoordinatesOffset + offset;

        for (int i = 0; i < count; i++)
        {
            var viewPortSecondsDiff = _calendar.GetDiffBetweenValues(DateTime.MinValue, IComparableExtensions.ToDateTime(dataValues[i]), false);
            coordinates[i] = _size - (_viewportDataRangeMax - viewPortSecondsDiff) * _dpScale + realOffset;
        }
    }

    public override double GetDataValue(double pixelCoordinate)
    {
        // Example: with _size 100 and a span of 50, pixel 50 gives 25 plus the minimum distance.
        // Subtracting the minimum again leaves an offset of 25 calendar units, which is stepped
        // forward from VisibleMin.
        double timeSeconds = ((_viewportDataRangeMax - _viewportDataRangeMin) * (pixelCoordinate - CoordinatesOffset))*_viewportUnitsInCoordinate + _viewportDataRangeMin;
        return _calendar.GetValueByOffset(VisibleMin.ToDateTime(), timeSeconds - _viewportDataRangeMin).ToDouble();
    }

    public override DoubleRange TranslateBy(double pixels, DoubleRange inputRange)
    {
        double startDiff = _viewportDataRangeMin;
        // The minimum distance is added and then subtracted through startDiff, so diff is just
        // span * (pixels - CoordinatesOffset) / _size. It is negated for every axis, unlike the
        // base version, which negates only on X axes.
        double diff = (_viewportDataRangeMax - _viewportDataRangeMin) * (pixels - CoordinatesOffset) * _viewportUnitsInCoordinate + _viewportDataRangeMin - startDiff;
        diff = -diff;

        double newViewportMin = _calendar.GetValueByOffset(IComparableExtensions.ToDateTime(((Range<double>)inputRange).Min), diff).ToDouble();
        double newViewportMax = _calendar.GetValueByOffset(IComparableExtensions.ToDateTime(((Range<double>)inputRange).Max), diff).ToDouble();
        return new DoubleRange(newViewportMin, newViewportMax);
    }

    public override DoubleRange TranslateBy(double minFraction, double maxFraction, IRange inputRange)
    {
        // Grows a clone through the calendar-aware GrowBy overload, so the added margins follow
        // the calendar.
        return ((IRange)((ICloneable)inputRange).Clone()).GrowBy(minFraction, maxFraction, _calendar).AsDoubleRange();
    }

    /// <summary>
    /// Always returns null, in line with CanSupportNativeCoordinateCalculation being false.
    /// </summary>
    public override SciChart.Charting2D.Interop.CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        return null;
    }
}
