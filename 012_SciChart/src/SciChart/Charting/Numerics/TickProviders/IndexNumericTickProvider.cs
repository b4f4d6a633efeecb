using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Numerics.TickProviders
{
    /// <summary>
    /// Ticks of an index axis: the deltas count data points, so ticks fall on whole points, and
    /// each tick carries the X value of its point (the axis' index data provider maps between
    /// the two), so gaps in the data take no room between the ticks.
    /// </summary>
    public class IndexNumericTickProvider : NumericTickProvider, IAxisDeltaCalculator
    {
        public void CalculateDelta(IAxisCore axis)
        {
            var range = axis.VisibleRange;
            if (range == null || !range.IsDefined)
            {
                return;
            }

            var calculator = GetIndexCalculator(axis);
            var delta = DeltaCalculatorFactory.Numeric.GetDeltaFromRange(calculator.GetIndex(range.Min.ToDouble()), calculator.GetIndex(range.Max.ToDouble()), axis.MinorsPerMajor, (uint)axis.MaxAutoTicks);
            var major = System.Math.Max(1d, System.Math.Round(delta.MajorDelta.ToDouble()));
            var minor = System.Math.Max(1d, System.Math.Round(delta.MinorDelta.ToDouble()));
            axis.MajorDelta = major;
            axis.MinorDelta = minor < major ? minor : major;
        }

        public override IList<double> GetMajorTicks(IAxisParams axis)
        {
            return ToValues(axis, (range, delta) => GetMajorTicks(range, delta));
        }

        public override IList<double> GetMinorTicks(IAxisParams axis)
        {
            return ToValues(axis, (range, delta) => GetMinorTicks(range, delta));
        }

        private static IList<double> ToValues(IAxisParams axis, System.Func<IRange, IAxisDelta, IList<double>> getIndexTicks)
        {
            var range = axis.VisibleRange;
            if (range == null || !range.IsDefined || axis.MajorDelta == null || axis.MinorDelta == null)
            {
                return new List<double>();
            }

            var calculator = GetIndexCalculator(axis);
            var indexRange = new DoubleRange(calculator.GetIndex(range.Min.ToDouble()), calculator.GetIndex(range.Max.ToDouble()));
            var indexDelta = new DoubleAxisDelta(axis.MinorDelta.ToDouble(), axis.MajorDelta.ToDouble());
            return getIndexTicks(indexRange, indexDelta).Select(calculator.GetValue).ToList();
        }

        private static IIndexCalculator GetIndexCalculator(IAxisParams axis)
        {
            var provider = (axis as IIndexAxis)?.IndexDataProvider;
            return provider != null ? provider.IndexCalculator : DefaultDataSeriesIndexDataProvider.DefaultIndexCalculator;
        }
    }

    /// <summary>
    /// Ticks of an index DateTime axis: on whole data points, as on the numeric index axis, each
    /// carrying the time of its point.
    /// </summary>
    public class IndexDateTimeTickProvider : IndexNumericTickProvider
    {
    }
}
