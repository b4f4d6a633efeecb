/*
 * Lays out box plot series in stacks: it counts the groups at an X value, computes the column
 * width and spacing, then shifts each column center using that width and spacing.
 */
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IStackedBoxPlotWrapper : IStackedSeriesWrapperBase<IStackedBoxPlotRenderableSeries>
    {
        int CalculateGroupCountAtX(IStackedBoxPlotRenderableSeries series, double xValue, out int groupIndex);
        double CalculateColumnWidth(IStackedBoxPlotRenderableSeries series, out double columnSpacing);
        double CalculateShiftedColumnCenter(IStackedBoxPlotRenderableSeries series, double xValue, double columnWidth,
            double columnSpacing);

        /// <summary>
        /// The X range depends on whether the X axis is logarithmic.
        /// </summary>
        IRange GetXRange(bool isLogarithmicAxis);
    }
}
