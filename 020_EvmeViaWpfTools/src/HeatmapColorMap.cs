/*
 * Pairs a name with two SciChart heatmap palettes, a normal one and a saturated one.
 */
using SciChart.Charting.Visuals.RenderableSeries;

namespace EvmeVia.WpfTools
{
    public class HeatmapColorMap
    {
        public HeatmapColorPalette Palette { get; set; }
        public HeatmapColorPalette SaturatedPalette { get; set; }
        public string Name { get; set; }

    }
}
