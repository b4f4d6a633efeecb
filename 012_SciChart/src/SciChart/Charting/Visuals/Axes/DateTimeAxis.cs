/*
 * Two value axes, one for DateTime and one for TimeSpan data, each built on AxisBase by overriding
 * the same set of hooks. Those hooks give the base class the undefined and default ranges, the
 * range type it accepts, the delta calculator for tick spacing, the conversion of tick values back
 * to data values, the supported data types, and how to clone. Each constructor sets the style key
 * and a starting visible range from its default non-zero range. DateTimeAxis also sets a label
 * provider and a tick provider of its own.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A value axis for DateTime data, with ticks at whole seconds, minutes, hours, days, months or
    /// years as the visible span needs.
    /// </summary>
    public class DateTimeAxis : AxisBase
    {
        /// <summary>
        /// Defaults to null and calls OnDependencyPropertyChanged on each change.
        /// </summary>
        public static readonly DependencyProperty SubDayTextFormattingProperty = DependencyProperty.Register("SubDayTextFormatting", typeof(string), typeof(DateTimeAxis), new PropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// The format of the labels of ticks within a day, where the axis shows less than a day.
        /// </summary>
        public string SubDayTextFormatting
        {
            get { return (string)GetValue(SubDayTextFormattingProperty); }
            set { SetValue(SubDayTextFormattingProperty, value); }
        }

        public DateTimeAxis()
        {
            DefaultStyleKey = typeof(DateTimeAxis);
            DefaultLabelProvider = new DateTimeLabelProvider();
            DefaultLabelProvider.Init(this);
            SetCurrentValue(TickProviderProperty, new DateTimeTickProvider());
            // SetCurrentValue changes the value without replacing a binding or style that sets it.
            // The range comes from GetDefaultNonZeroRange, so a new axis never starts with zero
            // width.
            SetCurrentValue(VisibleRangeProperty, RangeExtensions.ToDefaultRange(GetDefaultNonZeroRange()));
        }

        public override IRange GetUndefinedRange()
        {
            // The undefined range has zero width at DateTime.MinValue.
            return new DateRange(DateTime.MinValue, DateTime.MinValue);
        }

        public override IRange GetDefaultNonZeroRange()
        {
            // DateTime.Today is midnight, so the range spans exactly two days, from yesterday
            // midnight to tomorrow midnight. It is recomputed on every call and follows the clock.
            var today = DateTime.Today;
            return new DateRange(today.AddDays(-1), today.AddDays(1));
        }

        public override bool IsOfValidType(IRange range)
        {
            // Any other range type, such as a TimeSpanRange, is rejected.
            return range is DateRange;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DeltaCalculatorFactory.DateTime;
        }

        protected override IComparable ConvertTickToDataValue(IComparable value)
        {
            // Ticks arrive as IComparable and are turned back into DateTime, the type the labels
            // expect.
            return value.ToDateTime();
        }

        protected override List<Type> GetSupportedTypes()
        {
            return new List<Type> { typeof(DateTime) };
        }

        public override IAxis Clone()
        {
            return CopyRangesTo(new DateTimeAxis());
        }
    }

    /// <summary>
    /// A value axis for TimeSpan data.
    /// </summary>
    public class TimeSpanAxis : AxisBase
    {
        public TimeSpanAxis()
        {
            DefaultStyleKey = typeof(TimeSpanAxis);
            // Unlike DateTimeAxis, this constructor sets no label provider or tick provider.
            SetCurrentValue(VisibleRangeProperty, RangeExtensions.ToDefaultRange(GetDefaultNonZeroRange()));
        }

        public override IRange GetUndefinedRange()
        {
            return new TimeSpanRange(TimeSpan.Zero, TimeSpan.Zero);
        }

        public override IRange GetDefaultNonZeroRange()
        {
            // The default range runs from zero to one day.
            return new TimeSpanRange(TimeSpan.Zero, TimeSpan.FromDays(1));
        }

        public override bool IsOfValidType(IRange range)
        {
            return range is TimeSpanRange;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DeltaCalculatorFactory.TimeSpan;
        }

        protected override IComparable ConvertTickToDataValue(IComparable value)
        {
            return value.ToTimeSpan();
        }

        protected override List<Type> GetSupportedTypes()
        {
            return new List<Type> { typeof(TimeSpan) };
        }

        public override IAxis Clone()
        {
            return CopyRangesTo(new TimeSpanAxis());
        }
    }
}
