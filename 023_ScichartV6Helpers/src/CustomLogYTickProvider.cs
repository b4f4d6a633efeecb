using System;
using System.Collections.Generic;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;

namespace ScichartV6Helpers
{
    /// <summary>
    /// Ticks of the switchable log Y axes: a major tick on each power of ten in the visible range
    /// and minor ticks on its 2..9 multiples. A range that holds fewer than two powers of ten, as an
    /// auto-ranged Y axis often does, takes its majors on the 1-2-5 multiples, so it keeps labels.
    /// </summary>
    public class CustomLogYTickProvider : TickProvider<double>
    {
        private const int MaxDecades = 300;

        public override IList<double> GetMajorTicks(IAxisParams axis)
        {
            return GetTicks(axis, true);
        }

        public override IList<double> GetMinorTicks(IAxisParams axis)
        {
            return GetTicks(axis, false);
        }

        private static IList<double> GetTicks(IAxisParams axis, bool majors)
        {
            var ticks = new List<double>();
            var range = axis.VisibleRange;
            if (range == null || !range.IsDefined)
            {
                return ticks;
            }

            var min = range.Min.ToDouble();
            var max = range.Max.ToDouble();
            if (!(min > 0) || !(max > min) || !max.IsRealNumber())
            {
                return ticks;
            }

            var firstExponent = Math.Floor(Math.Log10(min));
            var lastExponent = Math.Floor(Math.Log10(max) + 1e-9);
            if (lastExponent - firstExponent > MaxDecades)
            {
                return ticks;
            }

            var narrow = lastExponent - Math.Ceiling(Math.Log10(min) - 1e-9) < 1;
            for (var exponent = firstExponent; exponent <= lastExponent; exponent++)
            {
                var decade = Math.Pow(10, exponent);
                for (var mantissa = 1; mantissa <= 9; mantissa++)
                {
                    var tick = mantissa * decade;
                    var isMajor = mantissa == 1 || narrow && (mantissa == 2 || mantissa == 5);
                    if (isMajor == majors && tick >= min * (1 - 1e-9) && tick <= max * (1 + 1e-9))
                    {
                        ticks.Add(tick);
                    }
                }
            }
            return ticks;
        }
    }
}
