/*
 * Draws HLC data as error bars, taking the cap width from DataPointWidth read as a fraction of the
 * point spacing. The constructor installs an error-bar label provider, a hit-test provider and two
 * drawing providers. A new data series is checked before the base class handles it, and only an
 * IHlcDataSeries or null is accepted. The series reports itself drawable only when it has a
 * visible stroke or a point marker.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an HLC data series as error bars: at each point a bar from the low to the high error
    /// along <see cref="ErrorDirection"/>, with caps <see cref="DataPointWidth"/> wide.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastErrorBarsRenderableSeries : BaseRenderableSeries, IBarRenderableSeries, IDataLabelProviderSeries
    {
        /// <summary>
        /// Defaults to YAxis; any change goes through OnInvalidateParentSurface so the surface
        /// redraws with the new direction.
        /// </summary>
        public static readonly DependencyProperty ErrorDirectionProperty = DependencyProperty.Register("ErrorDirection", typeof(ErrorDirection), typeof(FastErrorBarsRenderableSeries), new PropertyMetadata(ErrorDirection.YAxis, OnInvalidateParentSurface));

        /// <summary>
        /// The default of 0.2 is a fraction, not pixels, because this series always reports
        /// DataPointWidthMode.Relative.
        /// </summary>
        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(FastErrorBarsRenderableSeries), new PropertyMetadata(0.2d, OnInvalidateParentSurface));

        public static readonly DependencyProperty ShowDataLabelsProperty = DependencyProperty.Register("ShowDataLabels", typeof(bool), typeof(FastErrorBarsRenderableSeries), new PropertyMetadata(false, OnShowDataLabelsChanged));

        /// <summary>
        /// The metadata default is null, but the constructor sets an ErrorBarDataLabelProvider.
        /// </summary>
        public static readonly DependencyProperty DataLabelProviderProperty = DependencyProperty.Register("DataLabelProvider", typeof(IDataLabelProvider), typeof(FastErrorBarsRenderableSeries), new PropertyMetadata(null, OnDataLabelProviderChanged));


        public FastErrorBarsRenderableSeries()
        {
            DefaultStyleKey = typeof(FastErrorBarsRenderableSeries);
            // SetCurrentValue gives a default without taking the property's value source, so a
            // style or binding can still replace this provider.
            SetCurrentValue(DataLabelProviderProperty, new ErrorBarDataLabelProvider());
            HitTestProvider = new ErrorSeriesHitTestProvider(this);
            // The error-bar provider comes first and the point-marker provider second; hit testing
            // is done separately by the provider set on the line above.
            DrawingProviders = new ISeriesDrawingProvider[] { new ErrorSeriesDrawingProvider(this), new PointMarkerDrawingProvider(this) };
        }

        public ErrorDirection ErrorDirection
        {
            get { return (ErrorDirection)GetValue(ErrorDirectionProperty); }
            set { SetValue(ErrorDirectionProperty, value); }
        }

        public double DataPointWidth
        {
            get { return (double)GetValue(DataPointWidthProperty); }
            set { SetValue(DataPointWidthProperty, value); }
        }

        public bool ShowDataLabels
        {
            get { return (bool)GetValue(ShowDataLabelsProperty); }
            set { SetValue(ShowDataLabelsProperty, value); }
        }

        public IDataLabelProvider DataLabelProvider
        {
            get { return (IDataLabelProvider)GetValue(DataLabelProviderProperty); }
            set { SetValue(DataLabelProviderProperty, value); }
        }

        /// <summary>
        /// Explicit and getter-only: callers going through IBarRenderableSeries always see
        /// Relative, with no way to switch to absolute widths.
        /// </summary>
        DataPointWidthMode IBarRenderableSeries.DataPointWidthMode
        {
            get { return DataPointWidthMode.Relative; }
        }

        /// <summary>
        /// The width in pixels of the caps last drawn.
        /// </summary>
        public int LastErrorBarWidth { get; set; }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            // Hit results are wrapped as HLC info so tooltips and labels can read high, low and
            // close.
            return new HlcSeriesInfo(this, hitTestInfo);
        }

        /// <summary>
        /// Caps along the X axis are measured on the spread of the values.
        /// </summary>
        protected override IUniformDataPointWidthProvider CreateDataPointWidthProvider()
        {
            return new UniformErrorBarDataPointWidthProvider();
        }

        protected override bool GetIsValidForDrawing()
        {
            // With StrokeThickness 0 but a PointMarker set, the series still draws; with
            // StrokeThickness 2, a fully transparent Stroke and no marker, it does not.
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && Stroke.A > 0) || PointMarker != null);
        }

        /// <summary>
        /// Error bars take high, low and close values only.
        /// </summary>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // Null passes so the series can be cleared; an XY data series, for example, throws
            // here with a message naming both types.
            if (newDataSeries != null && !(newDataSeries is IHlcDataSeries))
            {
                throw new InvalidOperationException(string.Format("{0} does not support data of type {1}. Please use an HlcDataSeries", GetType().Name, newDataSeries.GetType().Name));
            }

            // The base handler runs only after the check, so an unsupported series never reaches
            // it.
            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
