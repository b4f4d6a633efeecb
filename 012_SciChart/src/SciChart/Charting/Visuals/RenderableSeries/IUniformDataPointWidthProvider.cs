/*
 * Width provider bound to one bar series. It gives data-point widths over a point index range,
 * either relative or absolute through a coordinate calculator.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IUniformDataPointWidthProvider : IDataPointWidthProvider
    {
        IBarRenderableSeries RenderableSeries { get; }
        double GetRelativeDataPointWidth(IndexRange pointRange);
        double GetAbsoluteDataPointWidth(IndexRange pointRange, ICoordinateCalculator<double> coordinateCalc);
    }
}
