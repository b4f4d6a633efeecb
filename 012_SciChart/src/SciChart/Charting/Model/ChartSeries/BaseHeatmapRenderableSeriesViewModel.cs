/*
 * Holds the heatmap settings a chart element binds to by property name; each setter goes through
 * SetValue with the property's name, so a changed value reaches the bound series.
 */
using System.Xml.Serialization;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the view models of the heatmap series: the colour map of the cells and the
    /// values written in them.
    /// </summary>
    public abstract class BaseHeatmapRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {
        private HeatmapColorPalette _colorMap;
        /// <summary>
        /// A .NET custom number format for the cell text: 3.14159 shows as 3.14, and 2 shows as 2.
        /// </summary>
        private string _textFormatting = "#0.##";
        private bool _drawTextInCell;
        private bool _useLinearTextureFiltering;

        /// <summary>
        /// Left out of XML serialization; the text and filtering settings are written.
        /// </summary>
        [XmlIgnore]
        public HeatmapColorPalette ColorMap
        {
            get { return _colorMap; }
            set { SetValue(ref _colorMap, value, "ColorMap"); }
        }

        public string TextFormatting
        {
            get { return _textFormatting; }
            set { SetValue(ref _textFormatting, value, "TextFormatting"); }
        }

        public bool DrawTextInCell
        {
            get { return _drawTextInCell; }
            set { SetValue(ref _drawTextInCell, value, "DrawTextInCell"); }
        }

        public bool UseLinearTextureFiltering
        {
            get { return _useLinearTextureFiltering; }
            set { SetValue(ref _useLinearTextureFiltering, value, "UseLinearTextureFiltering"); }
        }
    }
}
