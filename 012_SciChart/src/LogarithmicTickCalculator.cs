/*
 * Reduces a logarithmic range to a major step in log units and a linear minor step, and stores
 * both back into the value fields, which no longer hold the range bounds afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("ReSharper", "InconsistentNaming")]
internal class LogarithmicTickCalculator : LogDeltaSolver
{
    /// <param name="min">Минимум</param>
    /// <param name="max">Максимум</param>
    /// <param name="exponentBase">Показательная основа</param>
    internal LogarithmicTickCalculator(double min, double max, double logBase, int requestedTicks, uint exponentBase = 10u) : base(min, max, logBase, requestedTicks, exponentBase)
    {
    }

    public override void Recalculate()
    {
        double logMax = Math.Log(maxValue, LogBase);
        double logMin = Math.Log(minValue, LogBase);
        double range = logMax - logMin;

        if (RangeMin <= 0)
        {
            if (RangeMax <= 0)
            {
                range = logMin - Math.Max(logMax, 0d);
            }
            else
            {
                range = logMax + logMin;
            }
        }

        // Example: 1 to 1000 in base 10 gives range 3; with 3 major and 5 minor ticks, tickRange
        // is 1 and tickStep is (10 - 1) / 5 = 1.8.
        double tickRange = range / majorTickCount;
        double tickStep = (Math.Pow(LogBase, tickRange) - 1.0) / minorTickCount;
        maxValue = tickRange;
        minValue = tickStep;
    }
}
