using System.Windows;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines an IHeatmapRenderableSeries, i.e. a renderableseries drawn as a heat-map shaded grid. Also has a text overlay at cell centers for values, mapping colors
    /// </summary>
    public interface IHeatmapRenderableSeries : IRenderableSeries
    {
        /// <summary>
        /// Gets or sets the value text font size in pixels
        /// </summary>
        double FontSize { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="FontStyle"/> for the data value text
        /// </summary>
        FontStyle FontStyle { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="FontWeight"/> for the data value text
        /// </summary>
        FontWeight FontWeight { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="FontFamily"/> for the data value text
        /// </summary>
        FontFamily FontFamily { get; set; }
        
        /// <summary>
        /// Gets or sets the Text Formatting e.g. 0 means zero decimal places, #0.0# means show 1dp only if needed etc...
        /// </summary>
        string TextFormatting { get; set; }
        
        /// <summary>
        /// Gets or sets the text value color
        /// </summary>
        Color TextColor { get; set; }
        /// <summary>
        /// Gets or sets the color of the alternate text value color
        /// </summary>
        Color AlternateTextColor { get; set; }
        /// <summary>
        /// Gets or sets a value that determines whether to use the alternate text color or not
        /// </summary>
        bool UseAlternateTextColor { get; set; }
        /// <summary>
        /// Gets or sets the<see cref="HeatmapColorPalette"/> which is used to evaluate heatmap colors
        /// </summary>
        HeatmapColorPalette ColorMap { get; set; }

        /// <summary>
        /// Gets or sets whether to draw the text in the heatmap cell center
        /// </summary>
        bool DrawTextInCell { get; set; }

        /// <summary>
        /// Gets or sets whether to use linear texture filtering - useful for smooth heatmaps
        /// </summary>
        bool UseLinearTextureFiltering { get; set; }

        /// <summary>
        /// Produces the text for one heatmap cell from its value and its x and y indices. Because
        /// the indices are passed, an implementation can vary the text per cell instead of applying
        /// TextFormatting uniformly. This text is used for the cell-center overlay that
        /// DrawTextInCell switches on.
        /// </summary>
        string FormatDataValue(double dataValue, int xIndex, int yIndex);
    }
}
