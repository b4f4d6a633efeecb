using System;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a series with a high, a low and a close (the Y value) at
    /// each X, such as error bars.
    /// </summary>
    public class HlcSeriesInfo : SeriesInfo
    {
        public HlcSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
            HighValue = hitTestInfo.ErrorHigh ?? hitTestInfo.HighValue;
            LowValue = hitTestInfo.ErrorLow ?? hitTestInfo.LowValue;
            CloseValue = hitTestInfo.CloseValue ?? hitTestInfo.YValue;
        }

        public IComparable HighValue { get; set; }

        public IComparable LowValue { get; set; }

        public IComparable CloseValue { get; set; }
    }
}
