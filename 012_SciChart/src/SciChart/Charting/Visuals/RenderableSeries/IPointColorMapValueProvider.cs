/*
 * Color-map value provider that gives a value for each data point and the value range over a span
 * of point indices.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IPointColorMapValueProvider : IColorMapValueProvider
    {
        double GetValue(IRenderableSeries rSeries, int index, IPointMetadata metadata);

        IRange GetValueRange(IRenderableSeries rSeries, IndexRange pointRange);
    }
}
