using System;
using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// The <see cref="SeriesInfo"/> of a band series, which has two Y values at each X: Y1 and its
    /// screen point beside the Y value and point of the base class.
    /// </summary>
    public class BandSeriesInfo : SeriesInfo
    {
        private IComparable _y1Value;

        public BandSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
            Y1Value = hitTestInfo.Y1Value;
            Xy1Coordinate = hitTestInfo.Y1HitTestPoint;
        }

        /// <summary>
        /// True for the entry standing for the first of the band's two lines.
        /// </summary>
        public bool IsFirstSeries { get; set; }

        public Point Xy1Coordinate { get; set; }

        public IComparable Y1Value
        {
            get { return _y1Value; }
            set
            {
                _y1Value = value;
                OnPropertyChanged("Y1Value");
                OnPropertyChanged("FormattedY1Value");
            }
        }

        public string FormattedY1Value
        {
            get { return GetYCursorFormattedValue(Y1Value); }
        }
    }
}
