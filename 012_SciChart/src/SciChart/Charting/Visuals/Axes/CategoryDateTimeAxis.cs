using System;
using System.Collections.Generic;
using SciChart.Charting.Licensing;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A category axis of DateTime values, as a trading chart has: each data point takes one
    /// category, whatever time passes between points (nights and weekends take no room), and the
    /// ticks are labelled with the times of their points.
    /// </summary>
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    public class CategoryDateTimeAxis : CategoryNumericAxis
    {
        public CategoryDateTimeAxis()
        {
            DefaultStyleKey = typeof(CategoryDateTimeAxis);
            DefaultLabelProvider = new TradeChartAxisLabelProvider();
            DefaultLabelProvider.Init(this);
        }

        /// <summary>
        /// The times of the first and the last point of an index range.
        /// </summary>
        public DateRange ToDateRange(IndexRange indexRange)
        {
            var calculator = GetCurrentCoordinateCalculator() as ICategoryCoordinateCalculator;
            if (calculator == null || indexRange == null)
            {
                return null;
            }
            return new DateRange(calculator.TransformIndexToData(indexRange.Min).ToDateTime(), calculator.TransformIndexToData(indexRange.Max).ToDateTime());
        }

        /// <summary>
        /// The time between two points, in ticks: the span of the data over its number of steps.
        /// </summary>
        public double IntervalSize()
        {
            var xValues = GetAxisParams().XValues;
            if (xValues == null || xValues.Count < 2)
            {
                return 0d;
            }
            return (((IComparable)xValues[xValues.Count - 1]).ToDateTime().Ticks - ((IComparable)xValues[0]).ToDateTime().Ticks) / (double)(xValues.Count - 1);
        }

        /// <summary>
        /// A tick is an index; its label shows the time of that point.
        /// </summary>
        protected override IComparable ConvertTickToDataValue(IComparable value)
        {
            var calculator = GetCurrentCoordinateCalculator() as ICategoryCoordinateCalculator;
            return calculator == null ? value : calculator.TransformIndexToData((int)value.ToDouble()).ToDateTime();
        }

        protected override List<Type> GetSupportedTypes()
        {
            return new List<Type> { typeof(DateTime) };
        }

        public override IAxis Clone()
        {
            return CopyRangesTo(new CategoryDateTimeAxis());
        }
    }
}
