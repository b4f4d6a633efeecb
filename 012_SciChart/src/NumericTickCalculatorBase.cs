/*
 * Turns a raw minimum and maximum into round tick spacing using the 1, 2, 5, 10 scheme. The
 * constructor only stores the inputs. Recalculate widens the range outward to whole major steps
 * and keeps that as VisibleRange. It then overwrites minValue and maxValue with the minor and
 * major step sizes that Delta returns. Before Recalculate, Delta returns the raw bounds and
 * VisibleRange is unset.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

[SuppressMessage("ReSharper", "InconsistentNaming")]
internal class NumericTickCalculatorBase : IAxisDeltaProvider
{
    /// <summary>
    /// Holds the value passed as exponentBase to this instance's constructor.
    /// </summary>
    protected uint majorTickCount;
    protected readonly int minorTickCount;
    protected double minValue;
    protected double maxValue;
    protected DoubleRange visibleRange;

    /// <summary>
    /// Initializes a new instance of <see cref="NumericTickCalculatorBase"/>
    /// </summary>
    /// <param name="min">Minimum value</param>
    /// <param name="max">Maximum value</param>
    /// <param name="requestedTicks">Initial request value for tick count</param>
    /// <param name="exponentBase">Exponent base used in calculations</param>
    internal NumericTickCalculatorBase(double min, double max, int requestedTicks, uint exponentBase = 10u)
    {
        // Rejecting counts below 1 keeps the minor step division in Recalculate from dividing by
        // zero.
        if (requestedTicks < 1)
        {
            throw new ArgumentException(StringResources.GetString(31784));
        }

        minValue = min;
        maxValue = max;
        minorTickCount = requestedTicks;
        majorTickCount = exponentBase;
    }

    public SciChart.Charting.Model.DoubleAxisDelta Delta
    {
        get { return new SciChart.Charting.Model.DoubleAxisDelta(minValue, maxValue); }
    }

    internal SciChart.Data.Model.DoubleRange VisibleRange
    {
        get { return visibleRange; }
    }

    /// <summary>
    /// Applys new minimum and max to calculator and recalculate nice numbers
    /// </summary>
    public virtual void Recalculate()
    {
        // Casting to int first means a count of 0 gives 1 rather than wrapping around; with the
        // default 10 the range is split into 9 parts.
        uint expBase = (uint)Math.Max((int)majorTickCount - 1, 1);

        // Example: 0 to 97 with 5 requested ticks gives range 100 and tickStep GetNiceStep(100 / 9
        // = 11.1) = 10. That makes the visible range 0 to 100, the minor step 2 and the major step
        // 10.
        double range = GetNiceStep(maxValue - minValue, false);
        double tickStep = GetNiceStep(range / expBase, true);
        double axisMin = Math.Floor(minValue / tickStep) * tickStep;
        double axisMax = Math.Ceiling(maxValue / tickStep) * tickStep;
        visibleRange = new SciChart.Data.Model.DoubleRange(axisMin, axisMax);
        minValue = tickStep / minorTickCount;
        maxValue = tickStep;
    }

    protected virtual double GetNiceStep(double theRange, bool round)
    {
        double niceFraction;
        // A zero or negative range uses exponent 0 and a fraction of at most 1, so it falls to a
        // nice step of 1.
        double tickExponent = theRange > 0 ? Math.Floor(Math.Log10(theRange)) : 0;
        double localFraction = (theRange / Math.Pow(10, tickExponent)).RoundOff(1, MidpointRounding.AwayFromZero);

        // Rounding picks the nearest nice fraction, so a step can shrink. The other branch takes
        // the first nice fraction at or above the one-decimal fraction.
        if (round)
        {
            if (localFraction < 1.5)
            {
                niceFraction = 1;
            }
            else if (localFraction < 3)
            {
                niceFraction = 2;
            }
            else if (localFraction < 7)
            {
                niceFraction = 5;
            }
            else
            {
                niceFraction = 10;
            }
        }
        else
        {
            if (localFraction <= 1)
            {
                niceFraction = 1;
            }
            else if (localFraction <= 2)
            {
                niceFraction = 2;
            }
            else if (localFraction <= 5)
            {
                niceFraction = 5;
            }
            else
            {
                niceFraction = 10;
            }
        }

        return niceFraction * Math.Pow(10, tickExponent);
    }
}
