using System;
using System.ComponentModel;

namespace SciChart.Data.Model
{
    /// <summary>
    /// A range between Min and Max, whatever type the bounds are of. Axes, data series and the
    /// resamplers use it through this interface and through <see cref="IRange{T}"/>.
    /// </summary>
    public interface IRange : ICloneable, INotifyPropertyChanged
    {
        IComparable Min { get; set; }

        IComparable Max { get; set; }

        /// <summary>
        /// Max less Min, in the type of the bounds.
        /// </summary>
        IComparable Diff { get; }

        /// <summary>
        /// True when the range has no width (Max at or below Min).
        /// </summary>
        bool IsZero { get; }

        /// <summary>
        /// True when both bounds are real values (no NaN, no infinity).
        /// </summary>
        bool IsDefined { get; }

        DoubleRange AsDoubleRange();

        IRange SetMinMax(double min, double max);

        /// <summary>
        /// Sets Min and Max, clipped to the limit where one is given.
        /// </summary>
        IRange SetMinMaxWithLimit(double min, double max, IRange maxRange);

        /// <summary>
        /// Grows the range by the given fractions of its width, below Min and above Max.
        /// </summary>
        IRange GrowBy(double minFraction, double maxFraction);

        /// <summary>
        /// Clips this range to the maximum range, in place, and returns it.
        /// </summary>
        IRange ClipTo(IRange maximumRange);

        IRange ClipTo(IRange maximumRange, RangeClipMode clipMode);

        /// <summary>
        /// Returns a new range that spans this range and the other.
        /// </summary>
        IRange Union(IRange range);

        bool IsValueWithinRange(IComparable value);
    }

    /// <summary>
    /// A range between Min and Max of type T.
    /// </summary>
    public interface IRange<T> : IRange where T : IComparable
    {
        new T Min { get; set; }

        new T Max { get; set; }

        new T Diff { get; }

        new IRange<T> SetMinMax(double min, double max);

        new IRange<T> GrowBy(double minFraction, double maxFraction);

        IRange<T> ClipTo(IRange<T> maximumRange);

        IRange<T> Union(IRange<T> range);
    }

    /// <summary>
    /// Marks the default ranges, which clone to their own type.
    /// </summary>
    public interface ICloneableRange : ICloneable
    {
    }

    /// <summary>
    /// How a resampling viewport changed between two passes.
    /// </summary>
    internal enum RangeComparison
    {
        None,
        ScaleUp,
        ScaleDown,
    }

    internal static class TickClamp
    {
        /// <summary>
        /// Clips a tick count to [min, max].
        /// </summary>
        internal static long Clip(long value, long min, long max)
        {
            return value < min ? min : (value > max ? max : value);
        }
    }
}
