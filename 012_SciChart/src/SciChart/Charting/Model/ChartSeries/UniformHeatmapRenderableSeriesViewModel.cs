using System;

using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Provides a MVVM view model for uniform heatmaps, displayed by <see cref="FastUniformHeatmapRenderableSeriesForMvvm"/>.
    /// </summary>
    public class UniformHeatmapRenderableSeriesViewModel : BaseHeatmapRenderableSeriesViewModel
    {
        private IHeatmapPeakDetector _peakDetector;
        private bool _autoPeakDetection;

        /// <summary>
        /// This is the detector the heatmap uses when looking for peaks. It starts null, and
        /// nothing here checks it against AutoPeakDetection.
        /// </summary>
        public IHeatmapPeakDetector PeakDetector
        {
            get
            {
                return this._peakDetector;
            }
            set
            {
                this.SetValue(ref _peakDetector, value, "PeakDetector");
            }
        }

        /// <summary>
        /// This flag starts false. Setting it does not create a PeakDetector, so the two are
        /// independent settings.
        /// </summary>
        public bool AutoPeakDetection
        {
            get
            {
                return this._autoPeakDetection;
            }
            set
            {
                this.SetValue(ref _autoPeakDetection, value, "AutoPeakDetection");
            }
        }

        /// <summary>
        /// The Type of the Renderable Series. For a FastLineRenderableSeriesViewModel ViewType would return typeof(FastLineRenderableSeries)
        /// </summary>        
        public override Type ViewType
        {
            get
            {
                // This heatmap view draws the model. Properties inherited from the heatmap base
                // class are drawn by the same view.
                return typeof(FastUniformHeatmapRenderableSeriesForMvvm);
            }
        }
    }
}
