/*
 * Sets up a 3D surface axis for DateTime data. The constructor installs a date label provider,
 * initialised against this axis, and a DateTime tick provider. The overrides supply the undefined
 * and default ranges, accept only DateRange, and pick the DateTime delta calculator.
 */
using System;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// A value axis of a 3D surface for DateTime data.
    /// </summary>
    public class DateTimeAxis3D : AxisBase3D
    {
        public DateTimeAxis3D()
        {
            DefaultLabelProvider = new DateTimeLabelProvider();
            DefaultLabelProvider.Init(this);
            SetCurrentValue(TickProviderProperty, new DateTimeTickProvider());
        }

        public override IRange GetUndefinedRange()
        {
            // DateTime has no NaN, so a zero-width range at DateTime.MinValue marks the undefined
            // state.
            return new DateRange(DateTime.MinValue, DateTime.MinValue);
        }

        public override IRange GetDefaultNonZeroRange()
        {
            var today = DateTime.Today;
            // Spans two days centred on local midnight today, running from yesterday's midnight to
            // tomorrow's midnight.
            return new DateRange(today.AddDays(-1), today.AddDays(1));
        }

        public override bool IsOfValidType(IRange range)
        {
            return range is DateRange;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DeltaCalculatorFactory.DateTime;
        }
    }
}
