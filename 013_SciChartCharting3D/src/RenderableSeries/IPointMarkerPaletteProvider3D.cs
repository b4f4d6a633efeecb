/*
 * Palette hook that returns a nullable marker colour for each point, given the series, the index
 * and the metadata.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows;

    public interface IPointMarkerPaletteProvider3D : IPaletteProvider3D
    {
        System.Nullable<System.Windows.Media.Color> OverridePointMarker(IRenderableSeries3D series, int index, Model.IPointMetadata3D metadata);
    }
}
