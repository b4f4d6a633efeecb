using System;
using System.Windows;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Renders an optimized heatmap <see cref="IDataSeries"/>, which is a 2D array of X,Y,Z. 
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastUniformHeatmapRenderableSeries : BaseHeatmapRenderableSeries
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="AutoPeakDetection"/> dependency property
        /// </summary>
        public static readonly DependencyProperty AutoPeakDetectionProperty = DependencyProperty.Register("AutoPeakDetection", typeof(bool),
           typeof(FastUniformHeatmapRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        /// <summary>
        /// When set, automatically detects a single peak value from Z-values and renders a single colour. This can provide performance
        /// improvements for large charts.
        /// </summary>
        public bool AutoPeakDetection
        {
            // Defaults to false, so cells are coloured per value unless this is switched on.
            get { return (bool)GetValue(AutoPeakDetectionProperty); }
            // Changing this invalidates the parent surface through the property metadata, so the
            // chart redraws without a separate call.
            set { SetValue(AutoPeakDetectionProperty, value); }
        }

        #endregion
        /// <summary>
        /// Creates an instanceof the <see cref="FastUniformHeatmapRenderableSeries" />
        /// </summary>
        public FastUniformHeatmapRenderableSeries()
        {
            DefaultStyleKey = typeof(FastUniformHeatmapRenderableSeries);
            // The peak detector is always attached. Whether it is used is left to the provider,
            // depending on AutoPeakDetection.
            DrawingProviders = new UniformHeatmapSeriesDrawingProvider[] {new UniformHeatmapSeriesDrawingProvider(this) {PeakDetector = new UniformHeatmapYPeakDetector()}};
        }

        /// <summary>
        /// A hook for derived classes of <see cref="BaseRenderableSeries"/> to validate the type of the <see cref="BaseRenderableSeries.DataSeries"/>.
        /// </summary>
        /// <param name="oldDataSeries"> The old <see cref="BaseRenderableSeries.DataSeries"/>.</param>
        /// <param name="newDataSeries"> The new <see cref="BaseRenderableSeries.DataSeries" />.</param>
        /// <remarks>
        /// This gets called just BEFORE the <see cref="BaseRenderableSeries.DataSeries"/> property is set. 
        /// The <see cref="BaseRenderableSeries.DataSeries"/> is passed in in case this would change the result of your logic.
        /// </remarks>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // This series needs IUniformHeatmapDataSeries, which is stricter than the
            // IHeatmapDataSeries the non-uniform series accepts. Null still passes so the series
            // can be cleared.
            if (newDataSeries != null && !(newDataSeries is IUniformHeatmapDataSeries))
                throw new InvalidOperationException(string.Format(StringResources.GetString(3288), GetType().Name, typeof(IUniformHeatmapDataSeries)));

            // Base handling runs only for accepted series, so a failed assignment throws before
            // any state changes.
            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
