/*
 * Stacked bar-type series for box plots, tied to a wrapper that lays out grouped columns.
 */
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{

    public interface IStackedBoxPlotRenderableSeries : IStackedRenderableSeries, IBarRenderableSeries
    {
        IStackedBoxPlotWrapper Wrapper { get; }
        bool IsValidForDrawing { get; }
        double Spacing { get; set; }

        /// <summary>
        /// Returns an integer pixel width from the point series, the number of bars and a width
        /// fraction.
        /// </summary>
        int GetDatapointWidth(Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCoordinateCalculator,
            IPointSeries pointSeries, double barsAmount, double widthFraction);
    }
}
