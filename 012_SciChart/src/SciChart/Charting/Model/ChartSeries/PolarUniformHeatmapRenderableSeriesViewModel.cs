using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The ViewModel class for <see cref="PolarUniformHeatmapRenderableSeriesForMvvm"/>
    /// </summary>
    public class PolarUniformHeatmapRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        /// <summary>
        /// The default format shows up to two decimal places, so 0.125 is shown as 0.13 and 3 as 3.
        /// </summary>
        private string _textFormatting = "#0.##";
        private HeatmapColorPalette _colorMap;
        /// <summary>
        /// This is false by default, so the heatmap is rendered without linear texture filtering
        /// until it is turned on.
        /// </summary>
        private bool _useLinearTextureFiltering;

        /// <summary>
        /// Creates an instance of the <see cref="PolarUniformHeatmapRenderableSeriesViewModel"/> class
        /// </summary>
        public PolarUniformHeatmapRenderableSeriesViewModel()
        {
            // Each instance gets a fresh palette that maps 0 to blue and 1 to red, so 0.5 falls
            // midway on that gradient. Values are expected in the 0 to 1 range unless Minimum and
            // Maximum are changed.
            var palette = new HeatmapColorPalette()
            {
                Minimum = 0.0,
                Maximum = 1.0,
                GradientStops = new ObservableCollection<GradientStop>(new List<GradientStop>
                {
                    new GradientStop(Colors.Blue, 0.0),
                    new GradientStop(Colors.Red, 1.0),
                })
            };
            // Assigning through the property rather than the field raises a change notification
            // during construction. No handlers can be attached yet at that point.
            this.ColorMap = palette;
        }

        /// <summary>
        /// Gets or sets the text formatting specifier when displaying data-labels
        /// </summary>
        public string TextFormatting
        {
            get { return _textFormatting; }
            set { SetValue(ref _textFormatting, value, "TextFormatting"); }
        }

        /// <summary>
        /// Gets or sets the <see cref="HeatmapColorPalette"/> used to map data-values to a color to plot on the Heatmap.
        /// </summary>
        public HeatmapColorPalette ColorMap
        {
            get { return _colorMap; }
            set { SetValue(ref _colorMap, value, "ColorMap"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use linear texture filtering when rendering the heatmap. 
        /// </summary>
        public bool UseLinearTextureFiltering
        {
            get { return _useLinearTextureFiltering; }
            set { SetValue(ref _useLinearTextureFiltering, value, "UseLinearTextureFiltering"); }
        }

        /// <summary>
        /// Gets the type of the View
        /// </summary>
        public override Type ViewType
        {
            get { return typeof(PolarUniformHeatmapRenderableSeriesForMvvm); }
        }
    }
}
