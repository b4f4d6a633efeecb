/*
 * Both tick methods first call TryGetRange, which takes the base and sign from ParentAxis (base 10
 * and positive when it is not a log axis), works on the absolute ends of VisibleRange, and gives
 * up on an undefined range, a non-positive minimum or a bad delta. Majors step the exponent by
 * MajorDelta; minors walk the same major intervals and step linearly inside each. Both lists stop
 * at MaxTickCount, and the sign is applied only as a tick is added.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Numerics.TickProviders
{
    /// <summary>
    /// Ticks of a logarithmic axis: majors at the powers of the base, MajorDelta decades apart;
    /// minors between two majors at steps of MinorDelta times the lower major. A negative log axis
    /// gets the same ticks with their sign turned.
    /// </summary>
    public class LogarithmicNumericTickProvider : TickProvider<double>
    {
        public override IList<double> GetMajorTicks(IAxisParams axis)
        {
            var ticks = new List<double>();
            double logBase, sign, min, max, delta;
            if (!TryGetRange(axis, axis.MajorDelta, out logBase, out sign, out min, out max, out delta))
            {
                return ticks;
            }

            // The start exponent is floored to a multiple of the delta: base 10, delta 1, min 3
            // gives log 0.477, so it starts at 0 (tick 1), which the check below drops.
            var firstExponent = Math.Floor(Math.Log(min, logBase) / delta) * delta;
            var lastExponent = Math.Log(max, logBase);
            // The 1e-9 slack keeps a tick at max when the logarithm of 1000 comes out just under
            // 3.
            for (var exponent = firstExponent; exponent <= lastExponent + 1e-9 && ticks.Count < MaxTickCount; exponent += delta)
            {
                var tick = Math.Pow(logBase, exponent);
                // A relative tolerance keeps a major equal to min despite rounding in Math.Pow.
                if (tick >= min * (1 - 1e-9))
                {
                    ticks.Add(sign * tick);
                }
            }
            return ticks;
        }

        public override IList<double> GetMinorTicks(IAxisParams axis)
        {
            var ticks = new List<double>();
            double logBase, sign, min, max, majorDelta;
            if (axis.MinorDelta == null || !TryGetRange(axis, axis.MajorDelta, out logBase, out sign, out min, out max, out majorDelta))
            {
                return ticks;
            }

            var minorStep = axis.MinorDelta.ToDouble();
            // Zero, negative, NaN and infinite steps all end here, since NaN also fails the
            // greater-than test.
            if (!(minorStep > 0) || !minorStep.IsRealNumber())
            {
                return ticks;
            }

            var exponent = Math.Floor(Math.Log(min, logBase) / majorDelta) * majorDelta;
            var lastExponent = Math.Log(max, logBase);
            for (; exponent <= lastExponent && ticks.Count < MaxTickCount; exponent += majorDelta)
            {
                var major = Math.Pow(logBase, exponent);
                var nextMajor = Math.Pow(logBase, exponent + majorDelta);
                // With major 10 and step 1, minors are 20, 30 … 90; the tolerance stops the loop
                // before 100, which is the next major.
                for (var tick = major * (1 + minorStep); tick < nextMajor * (1 - 1e-9) && ticks.Count < MaxTickCount; tick += major * minorStep)
                {
                    // Unlike majors, minors have no tolerance at the range ends.
                    if (tick >= min && tick <= max)
                    {
                        ticks.Add(sign * tick);
                    }
                }
            }
            return ticks;
        }

        private bool TryGetRange(IAxisParams axis, IComparable majorDelta, out double logBase, out double sign, out double min, out double max, out double delta)
        {
            // The base and sign come from ParentAxis, set by Init, not from the axis passed in.
            var logAxis = ParentAxis as ILogarithmicAxis;
            logBase = logAxis != null ? logAxis.LogarithmicBase : 10d;
            sign = logAxis != null && logAxis.IsNegativeLogarithmicAxis ? -1d : 1d;
            min = max = delta = 0;

            var range = axis.VisibleRange;
            if (range == null || !range.IsDefined || majorDelta == null)
            {
                return false;
            }

            // Absolute values let a negative log axis from -1000 to -1 be worked as 1 to 1000,
            // with the sign restored on output.
            var a = Math.Abs(range.Min.ToDouble());
            var b = Math.Abs(range.Max.ToDouble());
            min = Math.Min(a, b);
            max = Math.Max(a, b);
            delta = majorDelta.ToDouble();
            // A base of 1 or less has no increasing logarithm, so no ticks are made.
            return min > 0 && max.IsRealNumber() && delta > 0 && delta.IsRealNumber() && logBase > 1;
        }
    }
}
