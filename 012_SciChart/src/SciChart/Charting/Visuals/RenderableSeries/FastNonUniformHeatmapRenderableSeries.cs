using System;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Class summary: renders heatmap data whose cells may have uneven widths and heights,
    /// accepting any IHeatmapDataSeries.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastNonUniformHeatmapRenderableSeries : BaseHeatmapRenderableSeries
    {
        /// <summary>
        ///     Creates an instance of the <see cref="FastNonUniformHeatmapRenderableSeries" />
        /// </summary>
        public FastNonUniformHeatmapRenderableSeries()
        {
            // Ties the default WPF style lookup to this exact type, so a theme style keyed on the
            // base class is not picked up instead.
            DefaultStyleKey = typeof(FastNonUniformHeatmapRenderableSeries);

            // One drawing provider only, which does not use the peak detection that the uniform
            // series offers.
            DrawingProviders = new NonUniformHeatmapSeriesDrawingProvider[]{new NonUniformHeatmapSeriesDrawingProvider(this), };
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
        /// <exception cref="InvalidOperationException">If a check fails.</exception>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // Null is allowed so the series can be detached. Any non-heatmap series is rejected
            // before it is stored, so the provider never sees an unsuitable source.
            if (newDataSeries != null && !(newDataSeries is IHeatmapDataSeries))
                throw new InvalidOperationException(string.Format(StringResources.GetString(3957), GetType().Name, typeof(IHeatmapDataSeries)));

            // Runs only after the check passes, so a rejected series leaves the previous one in
            // place.
            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
