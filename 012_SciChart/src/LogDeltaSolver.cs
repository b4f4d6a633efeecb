/*
 * Computes tick spacing for a logarithmic axis in exponent space. The constructor keeps the signed
 * range ends and gives the base class their absolute values. Recalculate rounds the exponents of
 * those magnitudes, picks a nice major step in exponents and derives a minor step from it. It then
 * sets a visible range that spans whole powers of the base.
 */
using System;
using SciChart.Data.Model;

internal class LogDeltaSolver : NumericTickCalculatorBase
{
    protected readonly double LogBase;

    protected readonly double RangeMin;
    protected readonly double RangeMax;

    internal LogDeltaSolver(double minVisibleRange, double maxVisibleRange, double b, int minorsPerMajor, uint maxTicks = 10) :
        base(minVisibleRange, maxVisibleRange, minorsPerMajor, maxTicks)
    {
        LogBase = b;

        RangeMin = minVisibleRange;
        RangeMax = maxVisibleRange;

        minValue = Math.Abs(minVisibleRange);
        maxValue = Math.Abs(maxVisibleRange);
    }

    public override void Recalculate()
    {
        double exponent = Math.Log(maxValue, LogBase);
        // Rounds away from zero so the range reaches a whole power: in base 10, a maxValue of 500
        // gives log 2.7 and exponent 3, and 0.05 gives -1.3 and exponent -2.
        exponent = exponent > 0 ? Math.Ceiling(exponent) : Math.Floor(exponent);
        double minExponent = Math.Floor(Math.Log(minValue, LogBase));

        double exponentSpan = exponent - minExponent;
        if (RangeMin <= 0)
        {
            // When the range starts at or below zero, the span is built from both exponents
            // together instead of their difference.
            exponentSpan = RangeMax <= 0
                ? minExponent - Math.Max(exponent, 0d)
                : exponent + minExponent;
        }
        exponentSpan = GetNiceStep(exponentSpan, false);

        double delta = GetNiceStep(exponentSpan / majorTickCount, true);
        // From here maxValue holds the major step in exponents and minValue the minor step, so
        // both signs below come from the range ends, not from these steps.
        maxValue = delta;
        minValue = (Math.Pow(LogBase, delta) - 1) / minorTickCount;

        int maxSign = Math.Sign(RangeMax);
        int minSign = Math.Sign(RangeMin);

        // With base 10 and range 1 to 1000, exponent 3 and minExponent 0 give decades 3, max 1000
        // and min 1000/1000 = 1. With range -0.01 to 100, exponents 2 and -2 add to 0, decades is
        // raised to 1, max is 100 and min is -10.
        double decades = Math.Max(Math.Abs(minSign == -1 ? exponent + minExponent : exponent - minExponent), 1d);
        double max = Math.Pow(LogBase, exponent) * maxSign;
        double min = max / Math.Pow(LogBase, decades) * minSign;

        visibleRange = new DoubleRange(min, max);
    }
}
