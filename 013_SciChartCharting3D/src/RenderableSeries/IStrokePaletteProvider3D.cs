/*
 * Palette hook that returns a nullable stroke colour for each point, given the series, the index
 * and the metadata.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows;

    public interface IStrokePaletteProvider3D : IPaletteProvider3D
    {
        System.Nullable<System.Windows.Media.Color> OverrideStrokeColor(IRenderableSeries3D series, int index, Model.IPointMetadata3D metadata);
    }
}
