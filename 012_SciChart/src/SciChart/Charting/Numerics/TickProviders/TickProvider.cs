using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Model;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Numerics.TickProviders
{
    /// <summary>
    /// The base of the tick providers: works out the major and minor tick values of an axis in the
    /// axis' own value type, and hands them to the axis as doubles.
    /// </summary>
    public abstract class TickProvider<T> : ITickProvider<T> where T : IComparable
    {
        /// <summary>
        /// The most ticks a provider gives on one scale.
        /// </summary>
        protected const int MaxTickCount = 10000;

        /// <summary>
        /// The axis this provider serves, set by <see cref="Init"/>.
        /// </summary>
        public IAxisCore ParentAxis { get; private set; }

        public virtual void Init(IAxisCore axis)
        {
            ParentAxis = axis;
        }

        public abstract IList<T> GetMajorTicks(IAxisParams axis);

        public abstract IList<T> GetMinorTicks(IAxisParams axis);

        IList<double> ITickProvider.GetMajorTicks(IAxisParams axis)
        {
            return ToDoubles(GetMajorTicks(axis));
        }

        IList<double> ITickProvider.GetMinorTicks(IAxisParams axis)
        {
            return ToDoubles(GetMinorTicks(axis));
        }

        /// <summary>
        /// Reads a time range (each end as ticks of time by <paramref name="toTicks"/>) and time-span
        /// deltas as ticks; false where the range is undefined, or the tick delta is missing, not
        /// above zero or would give more than <see cref="MaxTickCount"/> ticks. The skip delta is 0
        /// where there is none.
        /// </summary>
        protected static bool TryGetTimeSteps(IRange range, IComparable tickDelta, IComparable skipDelta, Func<IComparable, long> toTicks, out long min, out long max, out long delta, out long skip)
        {
            min = max = delta = skip = 0L;
            if (range == null || !range.IsDefined || tickDelta == null)
            {
                return false;
            }

            min = toTicks(range.Min);
            max = toTicks(range.Max);
            delta = tickDelta.ToTimeSpan().Ticks;
            if (delta <= 0 || (max - min) / delta > MaxTickCount)
            {
                return false;
            }

            skip = skipDelta == null ? 0L : skipDelta.ToTimeSpan().Ticks;
            return true;
        }

        /// <summary>
        /// Adds the whole multiples of <paramref name="delta"/> from <paramref name="min"/> to
        /// <paramref name="max"/> (ticks of time), made ticks by <paramref name="toTick"/>, but those
        /// on a multiple of <paramref name="skip"/>.
        /// </summary>
        protected static void AddTimeMultiples(List<T> ticks, long min, long max, long delta, long skip, Func<long, T> toTick)
        {
            // The first multiple of the delta at or above the minimum; division truncates toward
            // zero, so below zero the multiple is already at or above it.
            var first = min > 0 ? (min + delta - 1) / delta * delta : min / delta * delta;
            for (var tick = first; tick <= max; tick += delta)
            {
                if (skip > 0 && tick % skip == 0)
                {
                    continue;
                }
                ticks.Add(toTick(tick));
            }
        }

        private static IList<double> ToDoubles(IList<T> ticks)
        {
            if (ticks is IList<double> doubles)
            {
                return doubles;
            }
            return ticks.Select(t => t.ToDouble()).ToList();
        }
    }

    /// <summary>
    /// Ticks at the whole multiples of the axis' MajorDelta and MinorDelta inside its VisibleRange.
    /// Minor ticks that fall on a major tick are left out.
    /// </summary>
    public class NumericTickProvider : TickProvider<double>
    {
        public override IList<double> GetMajorTicks(IAxisParams axis)
        {
            return CalculateTicks(axis.VisibleRange, axis.MajorDelta, null);
        }

        public override IList<double> GetMinorTicks(IAxisParams axis)
        {
            return CalculateTicks(axis.VisibleRange, axis.MinorDelta, axis.MajorDelta);
        }

        /// <summary>
        /// The major ticks of the delta in a range of one's choosing, such as the price levels of a
        /// market profile.
        /// </summary>
        public IList<double> GetMajorTicks(IRange range, IAxisDelta delta)
        {
            return CalculateTicks(range, delta.MajorDelta, null);
        }

        /// <summary>
        /// The minor ticks of the delta in a range of one's choosing (the minor scale of a
        /// double-scale axis).
        /// </summary>
        public IList<double> GetMinorTicks(IRange range, IAxisDelta delta)
        {
            return CalculateTicks(range, delta.MinorDelta, delta.MajorDelta);
        }

        private static IList<double> CalculateTicks(IRange range, IComparable tickDelta, IComparable skipDelta)
        {
            var ticks = new List<double>();
            if (range == null || !range.IsDefined || tickDelta == null)
            {
                return ticks;
            }

            var min = range.Min.ToDouble();
            var max = range.Max.ToDouble();
            var delta = tickDelta.ToDouble();
            if (!(delta > 0) || !delta.IsRealNumber() || (max - min) / delta > MaxTickCount)
            {
                return ticks;
            }

            var skip = skipDelta == null ? double.NaN : skipDelta.ToDouble();
            var epsilon = delta * 1e-6;
            var first = Math.Ceiling((min - epsilon) / delta);
            for (var i = first; i * delta <= max + epsilon; i++)
            {
                var tick = NormalizeTick(i * delta, delta);
                if (skip > 0 && IsMultipleOf(tick, skip, epsilon))
                {
                    continue;
                }
                ticks.Add(tick);
            }
            return ticks;
        }

        private static bool IsMultipleOf(double value, double delta, double epsilon)
        {
            var ratio = value / delta;
            return Math.Abs(ratio - Math.Round(ratio)) * delta < epsilon;
        }

        /// <summary>
        /// Values a rounding error away from zero become zero, so that the label reads "0".
        /// </summary>
        private static double NormalizeTick(double tick, double delta)
        {
            return Math.Abs(tick) < delta * 1e-10 ? 0d : tick;
        }
    }
}
