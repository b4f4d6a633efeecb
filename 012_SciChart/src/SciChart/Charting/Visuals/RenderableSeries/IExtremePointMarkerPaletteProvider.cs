/*
 * Palette provider that also exposes a set of colors, held as Values of Color.
 */
using System.Windows.Media;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IExtremePointMarkerPaletteProvider: IPaletteProvider
    {
        Values<Color> Colors { get; }
    }
}
