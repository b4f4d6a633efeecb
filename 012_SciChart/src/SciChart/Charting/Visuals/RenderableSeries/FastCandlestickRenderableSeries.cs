using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an OHLC data series as candles: a body from open to close, filled with
    /// <see cref="FillUp"/> or <see cref="FillDown"/>, and a wick from low to high.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastCandlestickRenderableSeries : BaseRenderableSeries, IBarRenderableSeries
    {
        public static readonly DependencyProperty StrokeUpProperty = DependencyProperty.Register("StrokeUp", typeof(Color), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(DefaultColors.White, OnInvalidateParentSurface));

        public static readonly DependencyProperty StrokeDownProperty = DependencyProperty.Register("StrokeDown", typeof(Color), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(DefaultColors.SteelBlue, OnInvalidateParentSurface));

        public static readonly DependencyProperty FillUpProperty = DependencyProperty.Register("FillUp", typeof(Brush), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(new SolidColorBrush(DefaultColors.Transparent), OnInvalidateParentSurface));

        public static readonly DependencyProperty FillDownProperty = DependencyProperty.Register("FillDown", typeof(Brush), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(new SolidColorBrush(DefaultColors.SteelBlue), OnInvalidateParentSurface));

        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(0.8d, OnInvalidateParentSurface));

        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        public FastCandlestickRenderableSeries()
        {
            DefaultStyleKey = typeof(FastCandlestickRenderableSeries);
            SetCurrentValue(ResamplingModeProperty, ResamplingMode.Mid);
            HitTestProvider = new CandlestickSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new CandlestickSeriesDrawingProvider(this) };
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

        public Brush FillUp
        {
            get { return (Brush)GetValue(FillUpProperty); }
            set { SetValue(FillUpProperty, value); }
        }

        public Brush FillDown
        {
            get { return (Brush)GetValue(FillDownProperty); }
            set { SetValue(FillDownProperty, value); }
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

        /// <summary>
        /// The width in pixels of the candles last drawn.
        /// </summary>
        public int LastCandleWidth { get; set; }

        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            protected set { _hitTestProvider = value; }
        }

        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            protected set { _drawingProviders = value; }
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return new OhlcSeriesInfo(this, hitTestInfo);
        }

        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && (StrokeUp.A != 0 || StrokeDown.A != 0)) || FillUp != null || FillDown != null);
        }

        /// <summary>
        /// Candles take open, high, low and close values only.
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
