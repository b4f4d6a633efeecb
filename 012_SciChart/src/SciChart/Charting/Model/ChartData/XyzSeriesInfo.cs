using System;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a series with a Z value at each X, Y (bubbles, vector fields).
    /// </summary>
    public class XyzSeriesInfo : SeriesInfo
    {
        private IComparable _zValue;

        public XyzSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
            ZValue = hitTestInfo.ZValue;
        }

        public IComparable ZValue
        {
            get { return _zValue; }
            set
            {
                _zValue = value;
                OnPropertyChanged("ZValue");
                OnPropertyChanged("FormattedZValue");
            }
        }
    }
}
