/*
 * Holds the bound fields and the shared logic of the typed ranges: change notification, limiting,
 * clipping, union, equality and hashing. Each subclass supplies Diff, IsZero, Clone, the
 * DoubleRange conversion, SetMinMax and GrowBy. The non-generic IRange members cast to or from T
 * and forward to the typed ones. SetMinMaxWithLimit and ClipTo change this instance and return it,
 * while Union works on a clone and leaves this one as it was.
 */
using System;
using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Base of the typed ranges. Min and Max are settable, so ranges can be XML-serialised and
    /// bound. Setting Min or Max raises PropertyChanged with the old and new value; setting both
    /// at once raises it once, with the old bounds as a (Min, Max) tuple.
    /// </summary>
    public abstract class Range<T> : BindableObject, IRange<T> where T : IComparable
    {
        private T _min;
        private T _max;

        protected Range()
        {
        }

        /// <summary>
        /// The fields are written directly, so constructing a range raises no PropertyChanged.
        /// </summary>
        protected Range(T min, T max)
        {
            _min = min;
            _max = max;
        }

        public T Min
        {
            get { return _min; }
            set
            {
                var old = _min;
                // The field is written before the check, so handlers already read the new value.
                // Equals(object, object) compares boxed values, so equal numbers raise nothing.
                _min = value;
                if (!Equals(old, value))
                {
                    OnPropertyChanged("Min", old, value);
                }
            }
        }

        public T Max
        {
            get { return _max; }
            set
            {
                var old = _max;
                _max = value;
                if (!Equals(old, value))
                {
                    OnPropertyChanged("Max", old, value);
                }
            }
        }

        public abstract T Diff { get; }

        public abstract bool IsZero { get; }

        public virtual bool IsDefined
        {
            // One bound that fails the IsDefined extension makes the whole range undefined.
            get { return Min.IsDefined() && Max.IsDefined(); }
        }

        IComparable IRange.Min
        {
            get { return Min; }
            // Unboxing to T throws InvalidCastException when value is another type, for example a
            // double given to an int range.
            set { Min = (T)value; }
        }

        IComparable IRange.Max
        {
            get { return Max; }
            set { Max = (T)value; }
        }

        IComparable IRange.Diff
        {
            get { return Diff; }
        }

        public abstract object Clone();

        public abstract DoubleRange AsDoubleRange();

        public abstract IRange<T> SetMinMax(double min, double max);

        IRange IRange.SetMinMax(double min, double max)
        {
            return SetMinMax(min, max);
        }

        public virtual IRange SetMinMaxWithLimit(double min, double max, IRange maxRange)
        {
            // A null maxRange means there is no limit. For example, min -5 and max 50 against a
            // limit of 0..20 become 0..20, and then SetMinMax converts them to T.
            if (maxRange != null)
            {
                var limit = maxRange.AsDoubleRange();
                min = Math.Max(min, limit.Min);
                max = Math.Min(max, limit.Max);
            }

            return SetMinMax(min, max);
        }

        public abstract IRange<T> GrowBy(double minFraction, double maxFraction);

        IRange IRange.GrowBy(double minFraction, double maxFraction)
        {
            return GrowBy(minFraction, maxFraction);
        }

        public IRange<T> ClipTo(IRange<T> maximumRange)
        {
            return (IRange<T>)ClipTo(maximumRange, RangeClipMode.MinMax);
        }

        public IRange ClipTo(IRange maximumRange)
        {
            return ClipTo(maximumRange, RangeClipMode.MinMax);
        }

        /// <summary>
        /// Clips Min and/or Max, as the mode says, into the maximum range. When the result has no
        /// width left (the range lay wholly outside), the maximum range's bounds are taken.
        /// </summary>
        public IRange ClipTo(IRange maximumRange, RangeClipMode clipMode)
        {
            // maximumRange's bounds must be of type T, or these casts throw.
            var limitMin = (T)maximumRange.Min;
            var limitMax = (T)maximumRange.Max;
            var min = Min;
            var max = Max;

            // Clipping of the lower side is skipped only for RangeClipMode.Max, and clipping of
            // the upper side only for RangeClipMode.Min.
            if (clipMode != RangeClipMode.Max && min.CompareTo(limitMin) < 0)
            {
                min = limitMin;
            }

            if (clipMode != RangeClipMode.Min && max.CompareTo(limitMax) > 0)
            {
                max = limitMax;
            }

            // For example, 30..40 clipped to 0..20 gets Max 20, which leaves 30 > 20, so the whole
            // limit 0..20 is taken.
            if (min.CompareTo(max) > 0)
            {
                min = limitMin;
                max = limitMax;
            }

            SetMinMaxInternal(min, max);
            return this;
        }

        public IRange<T> Union(IRange<T> range)
        {
            return (IRange<T>)Union((IRange)range);
        }

        /// <summary>
        /// A new range of this type from the lower Min to the higher Max.
        /// </summary>
        public IRange Union(IRange range)
        {
            // The cast throws unless range is an IRange<T>. Clone keeps the subclass, so two
            // IntegerRanges give an IntegerRange, and any event is raised on the copy.
            var other = (IRange<T>)range;
            var result = (Range<T>)Clone();
            result.SetMinMaxInternal(
                Min.CompareTo(other.Min) <= 0 ? Min : other.Min,
                Max.CompareTo(other.Max) >= 0 ? Max : other.Max);
            return result;
        }

        public bool IsValueWithinRange(IComparable value)
        {
            var doubleRange = AsDoubleRange();
            var x = value.ToDouble();
            // Both ends are inclusive, and the comparison is done in doubles.
            return x >= doubleRange.Min && x <= doubleRange.Max;
        }

        /// <summary>
        /// Sets both bounds, raising one PropertyChanged when either changed.
        /// </summary>
        protected void SetMinMaxInternal(T min, T max)
        {
            // The old bounds are captured before the write, so handlers get the old and new (Min,
            // Max) tuples together.
            var oldValue = Tuple.Create((IComparable)_min, (IComparable)_max);
            _min = min;
            _max = max;
            // A change to either bound, or to both, raises only this one event.
            if (!Equals(oldValue.Item1, min) || !Equals(oldValue.Item2, max))
            {
                OnPropertyChanged("MinMax", oldValue, Tuple.Create((IComparable)min, (IComparable)max));
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as IRange<T>;
            // The exact runtime type must match, so ranges of different subclasses are never equal
            // even with the same bounds.
            return other != null && other.GetType() == GetType() && Equals(Min, other.Min) && Equals(Max, other.Max);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplication by 397 wrap around instead of throwing in a
            // checked build.
            unchecked
            {
                return ((Min != null ? Min.GetHashCode() : 0) * 397) ^ (Max != null ? Max.GetHashCode() : 0);
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, Min={1}, Max={2}", GetType(), Min, Max);
        }
    }
}
