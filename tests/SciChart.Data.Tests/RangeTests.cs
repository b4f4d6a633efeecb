/*
 * Checks range behaviour: growing, clipping, union and containment of double ranges, date and
 * index ranges keeping their own types, the span comparison used by resampling, change events
 * carrying the old bounds, and the factory that picks a range type from the value type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SciChart.Data.Model;
using Xunit;

namespace SciChart.Data.Tests
{
    public class RangeTests
    {
        [Fact]
        public void DoubleRangeGrowsClipsAndUnites()
        {
            var range = new DoubleRange(0, 10);
            // GrowBy changes and returns the same instance; with a span of 10 it moves Min down by
            // 0.1 * 10 = 1 and Max up by 0.2 * 10 = 2.
            Assert.Same(range, range.GrowBy(0.1, 0.2));
            Assert.Equal(-1, range.Min, 10);
            Assert.Equal(12, range.Max, 10);

            var clipped = (DoubleRange)new DoubleRange(-5, 15).ClipTo(new DoubleRange(0, 10));
            Assert.Equal(0, clipped.Min);
            Assert.Equal(10, clipped.Max);

            // Clipping only the maximum keeps a minimum below the limit.
            var maxOnly = new DoubleRange(-5, 15).ClipTo(new DoubleRange(0, 10), RangeClipMode.Max);
            Assert.Equal(-5d, maxOnly.Min);
            Assert.Equal(10d, maxOnly.Max);

            var union = new DoubleRange(2, 4).Union(new DoubleRange(3, 9));
            Assert.IsType<DoubleRange>(union);
            Assert.Equal(2d, union.Min);
            Assert.Equal(9d, union.Max);

            // Max is inclusive: 10 lies within 0 to 10.
            Assert.True(new DoubleRange(0, 10).IsValueWithinRange(10d));
            Assert.False(new DoubleRange(0, 10).IsValueWithinRange(10.5));
            Assert.False(DoubleRange.UndefinedRange.IsDefined);
            Assert.True(new DoubleRange(3, 3).IsZero);
        }

        [Fact]
        public void DateAndIndexRangesKeepTheirTypes()
        {
            var start = new DateTime(2020, 1, 1);
            var dates = new DateRange(start, start.AddDays(10));
            // Ten days grown by 0.1 on each side adds one day at each end; AsDoubleRange then
            // works on the ticks.
            dates.GrowBy(0.1, 0.1);
            Assert.Equal(start.AddDays(-1), dates.Min);
            Assert.Equal(start.AddDays(11), dates.Max);
            Assert.Equal(new DoubleRange(dates.Min.Ticks, dates.Max.Ticks), dates.AsDoubleRange());

            var union = (DateRange)dates.Union(new DateRange(start.AddDays(5), start.AddDays(20)));
            Assert.Equal(start.AddDays(-1), union.Min);
            Assert.Equal(start.AddDays(20), union.Max);

            // An index range clipped to a limit it lies wholly outside takes the limit.
            var indices = new IndexRange(20, 30);
            indices.ClipTo(new IndexRange(0, 9));
            Assert.Equal(0, indices.Min);
            Assert.Equal(9, indices.Max);

            // SetMinMax rounds fractional bounds to whole indexes, 1.6 to 2 and 7.4 to 7.
            indices.SetMinMax(1.6, 7.4);
            Assert.Equal(2, indices.Min);
            Assert.Equal(7, indices.Max);
            Assert.Equal(5, indices.Diff);
        }

        [Fact]
        public void RangesCompareByTheirSpan()
        {
            // Same Min with a doubled span is ScaleUp and 5 to 10 is a shorter span, so ScaleDown;
            // 5 to 15 keeps the span of 10, and a null old range also compares as None.
            Assert.Equal(RangeComparison.ScaleUp, ResamplingState.CompareRanges(new DoubleRange(0, 10), new DoubleRange(0, 20)));
            Assert.Equal(RangeComparison.ScaleDown, ResamplingState.CompareRanges(new DoubleRange(0, 10), new DoubleRange(5, 10)));
            Assert.Equal(RangeComparison.None, ResamplingState.CompareRanges(new DoubleRange(0, 10), new DoubleRange(5, 15)));
            Assert.Equal(RangeComparison.None, ResamplingState.CompareRanges(null, new DoubleRange(5, 15)));
        }

        [Fact]
        public void ChangesCarryTheOldBounds()
        {
            var range = new DoubleRange(1, 2);
            var changes = new List<PropertyChangedEventArgsWithValues>();
            range.PropertyChanged += (s, e) => changes.Add((PropertyChangedEventArgsWithValues)e);

            range.Min = 0;
            range.SetMinMax(5, 6);
            range.Max = 6;

            // Min = 0 raises one change with old value 1, SetMinMax raises one carrying the old
            // (0, 2) pair as a tuple, and setting Max to its current 6 raises nothing, so two
            // changes in all.
            Assert.Equal(2, changes.Count);
            Assert.Equal(1d, changes[0].OldValue);
            var old = (Tuple<IComparable, IComparable>)changes[1].OldValue;
            Assert.Equal(0d, old.Item1);
            Assert.Equal(2d, old.Item2);
        }

        [Fact]
        public void RangeFactoryMakesTheRangeOfTheValueType()
        {
            Assert.IsType<DateRange>(RangeFactory.NewRange(DateTime.MinValue, DateTime.MaxValue));
            Assert.IsType<IntegerRange>(RangeFactory.NewRange(1, 2));
            // Decimal values get a DoubleRange, not a decimal-specific type.
            Assert.IsType<DoubleRange>(RangeFactory.NewRange(1m, 2m));

            var copy = RangeFactory.NewWithMinMax(new IndexRange(0, 1), 3, 8);
            Assert.IsType<IndexRange>(copy);
            Assert.Equal(8, copy.Max);
            // NewWithMinMax rejects a minimum above the maximum.
            Assert.Throws<ArgumentOutOfRangeException>(() => RangeFactory.NewWithMinMax(new IndexRange(0, 1), 8, 3));
        }
    }
}
