/*
 * Fills an AxisParams from the first renderable series on the axis's parent surface whose X or Y
 * axis id matches this axis. That match uses XAxisId for an X axis and YAxisId otherwise. A
 * category axis copies that series' X values and sort flag. An index axis gives the series to a
 * default index provider, marks X as sorted and sets its index calculator. If there is no surface,
 * no matching series or no data series, the lookup yields null.
 */
using System.Linq;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;

internal static class AxisParamExtensions
{
    internal static void CopyCategoryParams(this ICategoryAxis axis, ref AxisParams axisParams)
    {
        var dataSeries = GetSingleSeriesForAxis(axis);
        // With no matching data series, axisParams is left as it was passed in.
        if (dataSeries != null)
        {
            axisParams.XValues = dataSeries.XValues;
            axisParams.xIsSorted = dataSeries.IsSorted;
        }
    }

    internal static void ApplyIndexAxisParams(this IIndexAxis axis, ref AxisParams axisParams)
    {
        var defaultProvider = axis.IndexDataProvider as DefaultDataSeriesIndexDataProvider;
        if (defaultProvider != null)
        {
            // The lookup result can be null here; it is still passed on.
            defaultProvider.SetDataSeries(GetSingleSeriesForAxis(axis));
        }

        axisParams.xIsSorted = true;
        // Uses the default calculator when there is no provider or the provider has no calculator.
        axisParams.indexCalculator = axis.IndexDataProvider?.IndexCalculator ?? DefaultDataSeriesIndexDataProvider.DefaultIndexCalculator;
    }

    private static IDataSeries GetSingleSeriesForAxis(IAxis axis)
    {  
        IDataSeries dataSeries = null;
        var surface = axis.ParentSurface as ISciChartSurface;
        if (surface == null || surface.RenderableSeries == null)
        {
            return null;
        }

        // Only the first match is used; further series on the same axis are ignored.
        var series = axis.IsXAxis
            ? surface.RenderableSeries.FirstOrDefault(ida => ida.XAxisId == axis.Id)
            : surface.RenderableSeries.FirstOrDefault(idb => idb.YAxisId == axis.Id);

        if (series == null)
        {
            return null;
        }

        if (series?.DataSeries == null)
        {
            return null;
        }

        dataSeries = series.DataSeries;

        return dataSeries;
    }
}
