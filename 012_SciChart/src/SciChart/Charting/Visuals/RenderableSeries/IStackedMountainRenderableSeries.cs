/*
 * Stacked mountain series and its wrapper. For a given series, the wrapper yields a pair of point
 * series, one for the line and one for the area.
 */
using System;
using SciChart.Charting.Model.ChartData;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IStackedMountainRenderableSeries : IStackedRenderableSeries
    {
        IStackedMountainsWrapper Wrapper { get; }
        bool IsDigitalLine { get; set; }
    }

    public interface IStackedMountainsWrapper : IStackedSeriesWrapperBase<IStackedMountainRenderableSeries>
    {
        Tuple<IPointSeries, IPointSeries> GetLineAndAreaPointSeries(IStackedMountainRenderableSeries series);
        /// <summary>
        /// Decides whether a hit-test result with a pair of data values counts as a hit on the
        /// given series.
        /// </summary>
        bool IsHitTest(HitTestInfo nearestHitResult, Tuple<IComparable, IComparable> hitDataValue, IStackedMountainRenderableSeries series);
    }
}
