/*
 * Turns pixel positions and pixel distances on an axis into new data ranges, and keeps ranges
 * within a maximum range. Every conversion goes through the coordinate calculator given to the
 * constructor. Zoom maps two pixel positions to data values. ZoomBy and Scroll ask the calculator
 * to translate a range. ScrollInMinDirection and ScrollInMaxDirection reuse Scroll but keep one
 * end fixed through ClampRange. ClipRange shifts an overflowing range back inside the limit,
 * working in exponent space when the calculator is logarithmic, and finally checks that Min is not
 * above Max.
 */
using System;

using SciChart.Charting;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

/// <summary>
/// Provides methods for viewport changes on an axis
/// </summary>
internal class AxisInteractivityHelper : IAxisInteractivityHelper
{
    /// <summary>
    /// The only state, set once in the constructor and used by every method, including the
    /// logarithmic check in ClipRange.
    /// </summary>
    private readonly ICoordinateCalculator<double> _axisCoordinateCalculator;

    public AxisInteractivityHelper(ICoordinateCalculator<double> axisCoordinateCalculator)
    {
        _axisCoordinateCalculator = axisCoordinateCalculator;
    }

    public virtual IRange Zoom(IRange initialRange, double fromCoord, double toCoord)
    {
        double max;
        // Both pixel positions become data values. A drag in the opposite direction, or a flipped
        // axis, gives min above max, so they are swapped; for example, if from maps to 50 and to
        // maps to 20, the result is 20..50.
        var min = _axisCoordinateCalculator.GetDataValue(fromCoord);
        max = _axisCoordinateCalculator.GetDataValue(toCoord);
        if (min >= max)
        {
            ValueSwapper.Swap(ref min, ref max);
        }

        // Equal values are kept as they are, giving a zero-width range.
        return RangeFactory.NewWithMinMax(initialRange, min, max);
    }

    public virtual IRange ZoomBy(IRange initialRange, double minFraction, double maxFraction)
    {
        // This implementation is by coords/pixels. Its troublesome for log axes
        // but works nice for linear

        var dataRangeToset = _axisCoordinateCalculator.TranslateBy(minFraction, maxFraction, initialRange);

        // work out size in minus plus and apply
        var min = dataRangeToset.Min;
        var max = dataRangeToset.Max;

        // allow anything apart from an empty or inverted range, because else X/0 = Infinity
        if (max.CompareTo(min) > 0)
        {
            return RangeFactory.NewWithMinMax(initialRange, min, max);
        }

        // An empty or inverted result is dropped and the same initialRange instance is returned,
        // so the zoom has no effect.
        return initialRange;
    }

    public virtual IRange Scroll(IRange rangeToScroll, double pixels)
    {
        // The calculator works on the range converted to doubles, and the shifted values are then
        // rebuilt against rangeToScroll.
        var dataRangeToScrollBy = _axisCoordinateCalculator.TranslateBy(pixels, rangeToScroll.AsDoubleRange());
        return RangeFactory.NewWithMinMax(rangeToScroll, dataRangeToScrollBy.Min, dataRangeToScrollBy.Max);
    }

    public IRange ClipRange(IRange rangeToClip, IRange maximumRange, ClipMode clipMode)
    {
        var clippedRange = rangeToClip;
        if (clipMode != ClipMode.None)
        {
            // ClipTo runs on a clone, so rangeToClip itself is never handed to it and its Min and
            // Max are still available for the comparisons below.
            var rangeToClipCopy = (IRange) rangeToClip.Clone();
            var clippedToMaxRange = rangeToClipCopy.ClipTo(maximumRange);

            // The value of rangeToClip is outside the maxRange, we need to transform it and set min or max, maintaining ratio
            var rangeToClipAsDouble = rangeToClip.AsDoubleRange();
            var clippedRangeAsDouble = clippedToMaxRange.AsDoubleRange();

            // These flags compare the original ends, not the clipped ones. Both are true when
            // rangeToClip is wider than maximumRange on both sides.
            var isMinOutOfRange = rangeToClip.Min.CompareTo(maximumRange.Min) < 0;
            var isMaxOutOfRange = rangeToClip.Max.CompareTo(maximumRange.Max) > 0;

            // The shift is taken from the overflowing end, and the width is then kept. Example:
            // 8..14 clipped to 0..10 gives 8..10, a shift of 4, so newMin is 4 and newMax is 10.
            // For -3..5 the shift is -3, which gives 0..8.
            var maxToMinDifference = isMaxOutOfRange 
                ? rangeToClipAsDouble.Max - clippedRangeAsDouble.Max 
                : rangeToClipAsDouble.Min - clippedRangeAsDouble.Min;

            var newMin = rangeToClipAsDouble.Min - maxToMinDifference;
            var newMax = newMin + rangeToClipAsDouble.Diff;

            // If the axis is logarithmic, recalculate the min/max so that the CumulativePower diff == rangeToClip CP diff
            if (_axisCoordinateCalculator.IsLogarithmicAxisCalculator)
            {
                // A range lying wholly beyond the opposite extent is not treated as out of range at this end
                if ((double)rangeToClip.Min > (double)maximumRange.Max)
                {
                    isMinOutOfRange = false;
                }

                if ((double)rangeToClip.Max < (double)maximumRange.Min)
                {
                    isMaxOutOfRange = false;
                }

                // This cast throws InvalidCastException if a calculator that reports itself as
                // logarithmic does not implement ILogarithmicCoordinateCalculator.
                var calc = (ILogarithmicCoordinateCalculator) _axisCoordinateCalculator;
                var oldMinCp = Math.Log(rangeToClipAsDouble.Min, calc.LogarithmicBase);
                var oldMaxCp = Math.Log(rangeToClipAsDouble.Max, calc.LogarithmicBase);

                // This holds the shift in exponents. Example in base 10: 100..100000 (exponents
                // 2..5) against a limit of 1..10000 clips to 100..10000, so the shift is 5 - 4 =
                // 1. That gives newMin = 10^1 and newMax = 10^4, keeping the span of 3 decades.
                var newMinCp = isMaxOutOfRange
                    ? oldMaxCp - Math.Log(clippedRangeAsDouble.Max, calc.LogarithmicBase)
                    : oldMinCp - Math.Log(clippedRangeAsDouble.Min, calc.LogarithmicBase);

                var cpDifference = oldMaxCp - oldMinCp;

                newMin = Math.Pow(calc.LogarithmicBase, oldMinCp - newMinCp);
                newMax = Math.Pow(calc.LogarithmicBase, oldMinCp - newMinCp + cpDifference);
            }

            switch (clipMode)
            {
                case ClipMode.ClipAtExtents:
                    // If both ends are outside the maximum range, clip to it,
                    // else move the range back inside it, keeping its size
                    if (isMinOutOfRange && isMaxOutOfRange)
                    {
                        clippedRange = clippedToMaxRange;
                    }
                    else if (isMinOutOfRange || isMaxOutOfRange)
                    {
                        // Only the minimum is rounded to four decimal places, so 4.000001 becomes
                        // 4; the maximum is passed on as computed.
                        clippedRange = RangeFactory.NewWithMinMax(maximumRange, Math.Round(newMin, 4),
                            newMax, maximumRange);
                    }

                    break;
                case ClipMode.ClipAtMin:
                    // Only an overflowing minimum shifts the range. When only the maximum
                    // overflows, the original values are passed through unchanged.
                    clippedRange = isMinOutOfRange
                        ? RangeFactory.NewWithMinMax(maximumRange, newMin, newMax, maximumRange)
                        : RangeFactory.NewWithMinMax(maximumRange, rangeToClip.Min, rangeToClip.Max);

                    break;
                case ClipMode.ClipAtMax:
                    clippedRange = isMaxOutOfRange
                        ? RangeFactory.NewWithMinMax(maximumRange, newMin, newMax, maximumRange)
                        : RangeFactory.NewWithMinMax(maximumRange, rangeToClip.Min, rangeToClip.Max);

                    break;
                case ClipMode.StretchAtExtents:
                    // This mode cuts both ends to the limit, so the range shrinks instead of
                    // moving.
                    clippedRange = clippedToMaxRange;
                    break;
            }

            if (clippedRange.Min.CompareTo(clippedRange.Max) > 0)
            {
                // Swap min/max over
                clippedRange = RangeFactory.NewRange(clippedRange.Max, clippedRange.Min);
            }
        }

        // This check applies to every mode, including None, where rangeToClip is returned without
        // changes.
        ArgumentGuard.Argument(clippedRange.Min, StringResources.GetString(9738))
            .IsLessThanOrEqualTo(clippedRange.Max, StringResources.GetString(9750));

        return clippedRange;
    }

    public IRange ScrollInMinDirection(IRange rangeToScroll, double pixels)
    {
        // Only the min end follows the scroll. For example, 0..10 scrolled to 2..12 becomes 2..10.
        var scrolledRange = Scroll(rangeToScroll, pixels);
        return ClampRange(rangeToScroll, scrolledRange.Min, rangeToScroll.Max);
    }

    public IRange ScrollInMaxDirection(IRange rangeToScroll, double pixels)
    {
        var scrolledRange = Scroll(rangeToScroll, pixels);
        return ClampRange(rangeToScroll, rangeToScroll.Min, scrolledRange.Max);
    }

    /// <summary>
    /// If the new ends would be empty or inverted, the original range is returned, so such a scroll
    /// is ignored.
    /// </summary>
    private IRange ClampRange(IRange rangeOfOriginalValueType, IComparable newMin, IComparable newMax)
    {
        IRange resultRange = rangeOfOriginalValueType;
        if (newMin.CompareTo(newMax) < 0)
        {
            resultRange = RangeFactory.NewWithMinMax(rangeOfOriginalValueType, newMin, newMax);
        }

        return resultRange;
    }
}
