using System;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a box plot: the minimum and maximum of the box hit, beside
    /// its median (the Y value).
    /// </summary>
    public class BoxPlotSeriesInfo : SeriesInfo
    {
        public BoxPlotSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
            Minimum = hitTestInfo.Minimum;
            Maximum = hitTestInfo.Maximum;
        }

        public IComparable Minimum { get; set; }

        public IComparable Maximum { get; set; }
    }
}
