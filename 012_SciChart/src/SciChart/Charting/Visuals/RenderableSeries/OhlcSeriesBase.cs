using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The base of the series that draw an OHLC data series bar by bar (candlesticks, OHLC bars):
    /// the up and down strokes, the bar width as a share of the X spacing, the OHLC series info,
    /// and the check that the data carries open, high, low and close.
    /// </summary>
    public abstract class OhlcSeriesBase : BaseRenderableSeries, IBarRenderableSeries
    {
        public static readonly DependencyProperty StrokeUpProperty = DependencyProperty.Register("StrokeUp", typeof(Color), typeof(OhlcSeriesBase), new PropertyMetadata(DefaultColors.White, OnInvalidateParentSurface));

        public static readonly DependencyProperty StrokeDownProperty = DependencyProperty.Register("StrokeDown", typeof(Color), typeof(OhlcSeriesBase), new PropertyMetadata(DefaultColors.SteelBlue, OnInvalidateParentSurface));

        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(OhlcSeriesBase), new PropertyMetadata(0.8d, OnInvalidateParentSurface));

        protected OhlcSeriesBase()
        {
            SetCurrentValue(ResamplingModeProperty, ResamplingMode.Mid);
        }

        public Color StrokeUp
        {
            get { return (Color)GetValue(StrokeUpProperty); }
            set { SetValue(StrokeUpProperty, value); }
        }

        public Color StrokeDown
        {
            get { return (Color)GetValue(StrokeDownProperty); }
            set { SetValue(StrokeDownProperty, value); }
        }

        public double DataPointWidth
        {
            get { return (double)GetValue(DataPointWidthProperty); }
            set { SetValue(DataPointWidthProperty, value); }
        }

        DataPointWidthMode IBarRenderableSeries.DataPointWidthMode
        {
            get { return DataPointWidthMode.Relative; }
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return new OhlcSeriesInfo(this, hitTestInfo);
        }

        /// <summary>
        /// The bars take open, high, low and close values only.
        /// </summary>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            if (newDataSeries != null && !(newDataSeries is IOhlcDataSeries))
            {
                throw new InvalidOperationException(string.Format("{0} does not support data of type {1}. Please use an OhlcDataSeries", GetType().Name, newDataSeries.GetType().Name));
            }

            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
