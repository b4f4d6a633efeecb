using System;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// A value axis of a 3D surface for TimeSpan data. Its labels come from the LabelProvider that
    /// is set on it.
    /// </summary>
    public class TimeSpanAxis3D : AxisBase3D
    {
        public TimeSpanAxis3D()
        {
            SetCurrentValue(TickProviderProperty, new TimeSpanTickProvider());
        }

        public override IRange GetUndefinedRange()
        {
            return new TimeSpanRange(TimeSpan.Zero, TimeSpan.Zero);
        }

        public override IRange GetDefaultNonZeroRange()
        {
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
    }
}
