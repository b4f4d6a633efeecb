using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The stacked column series of a surface: the columns of a group stack, the groups at an X
    /// stand side by side.
    /// </summary>
    public interface IStackedColumnsWrapper : IStackedSeriesWrapperBase<IStackedColumnRenderableSeries>
    {
        /// <summary>
        /// The width in pixels of the columns of the series' group, with the gap between groups.
        /// </summary>
        double CalculateColumnWidth(IStackedColumnRenderableSeries series, out double columnSpacing);

        /// <summary>
        /// The pixel centre of the series' group at an X value.
        /// </summary>
        double CalculateShiftedColumnCenter(IStackedColumnRenderableSeries series, double xValue, double columnWidth, double columnSpacing);

        bool IsOneHundredPercentGroup(string groupId);

        /// <summary>
        /// The range from the sum of the negative to the sum of the positive values that
        /// <paramref name="yValueSelector"/> gives for the visible series of the series' group.
        /// </summary>
        IRange GetYRangeAtX(IStackedColumnRenderableSeries series, Func<IStackedColumnRenderableSeries, double> yValueSelector);
    }
}
