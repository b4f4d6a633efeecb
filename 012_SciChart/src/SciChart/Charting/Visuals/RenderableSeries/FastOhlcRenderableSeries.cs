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
    /// Draws an OHLC data series as bars: a line from low to high with the open tick on the left
    /// and the close tick on the right, in <see cref="StrokeUp"/> or <see cref="StrokeDown"/>.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastOhlcRenderableSeries : BaseRenderableSeries, IBarRenderableSeries
    {
        public static readonly DependencyProperty StrokeUpProperty = DependencyProperty.Register("StrokeUp", typeof(Color), typeof(FastOhlcRenderableSeries), new PropertyMetadata(DefaultColors.White, OnInvalidateParentSurface));

        public static readonly DependencyProperty StrokeDownProperty = DependencyProperty.Register("StrokeDown", typeof(Color), typeof(FastOhlcRenderableSeries), new PropertyMetadata(DefaultColors.SteelBlue, OnInvalidateParentSurface));

        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(FastOhlcRenderableSeries), new PropertyMetadata(0.8d, OnInvalidateParentSurface));

        public static readonly DependencyProperty AutoSimplifyProperty = DependencyProperty.Register("AutoSimplify", typeof(bool), typeof(FastOhlcRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        public static readonly DependencyProperty SimplifyOpenThresholdPxProperty = DependencyProperty.Register("SimplifyOpenThresholdPx", typeof(double), typeof(FastOhlcRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        public static readonly DependencyProperty SimplifyCloseThresholdPxProperty = DependencyProperty.Register("SimplifyCloseThresholdPx", typeof(double), typeof(FastOhlcRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        public FastOhlcRenderableSeries()
        {
            DefaultStyleKey = typeof(FastOhlcRenderableSeries);
            SetCurrentValue(ResamplingModeProperty, ResamplingMode.Mid);
            HitTestProvider = new OhlcSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new OhlcSeriesDrawingProvider(this) };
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

        /// <summary>
        /// When set, the open and close ticks are left out where the bars are narrower than
        /// <see cref="SimplifyOpenThresholdPx"/> and <see cref="SimplifyCloseThresholdPx"/>.
        /// </summary>
        public bool AutoSimplify
        {
            get { return (bool)GetValue(AutoSimplifyProperty); }
            set { SetValue(AutoSimplifyProperty, value); }
        }

        public double SimplifyOpenThresholdPx
        {
            get { return (double)GetValue(SimplifyOpenThresholdPxProperty); }
            set { SetValue(SimplifyOpenThresholdPxProperty, value); }
        }

        public double SimplifyCloseThresholdPx
        {
            get { return (double)GetValue(SimplifyCloseThresholdPxProperty); }
            set { SetValue(SimplifyCloseThresholdPxProperty, value); }
        }

        DataPointWidthMode IBarRenderableSeries.DataPointWidthMode
        {
            get { return DataPointWidthMode.Relative; }
        }

        /// <summary>
        /// The width in pixels of the bars last drawn.
        /// </summary>
        public int LastOhlcWidth { get; set; }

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
            return base.GetIsValidForDrawing() && StrokeThickness > 0 && (StrokeUp.A != 0 || StrokeDown.A != 0);
        }

        /// <summary>
        /// OHLC bars take open, high, low and close values only.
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
