/*
 * Draws X, Y data as impulses. The constructor installs a bar-style label provider, an impulse
 * hit-test provider and two drawing providers, first the impulse stems and then the point markers.
 * Drawing is allowed only when the stroke is visible or a point marker is set.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an X, Y data series as a stem from <see cref="BaseRenderableSeries.ZeroLineY"/> to
    /// each point, with point markers on the points.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastImpulseRenderableSeries : BaseRenderableSeries, IDataLabelProviderSeries
    {
        /// <summary>
        /// Defaults to false; a change is routed through OnShowDataLabelsChanged.
        /// </summary>
        public static readonly DependencyProperty ShowDataLabelsProperty = DependencyProperty.Register("ShowDataLabels", typeof(bool), typeof(FastImpulseRenderableSeries), new PropertyMetadata(false, OnShowDataLabelsChanged));

        /// <summary>
        /// The metadata default is null; the constructor supplies the real default.
        /// </summary>
        public static readonly DependencyProperty DataLabelProviderProperty = DependencyProperty.Register("DataLabelProvider", typeof(IDataLabelProvider), typeof(FastImpulseRenderableSeries), new PropertyMetadata(null, OnDataLabelProviderChanged));


        public FastImpulseRenderableSeries()
        {
            DefaultStyleKey = typeof(FastImpulseRenderableSeries);
            // SetCurrentValue leaves the value source alone, so a style or binding can still
            // replace this BarDataLabelProvider.
            SetCurrentValue(DataLabelProviderProperty, new BarDataLabelProvider());
            HitTestProvider = new ImpulseSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new ImpulseSeriesDrawingProvider(this), new PointMarkerDrawingProvider(this) };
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

        protected override bool GetIsValidForDrawing()
        {
            // A zero-thickness or fully transparent stroke is still fine when a PointMarker is
            // set, since the markers are then the only thing shown.
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && Stroke.A > 0) || PointMarker != null);
        }
    }
}
