using System;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a candle or OHLC bar: its open beside the high, low and close.
    /// </summary>
    public class OhlcSeriesInfo : HlcSeriesInfo
    {
        public OhlcSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
            OpenValue = hitTestInfo.OpenValue;
        }

        public IComparable OpenValue { get; set; }
    }
}
