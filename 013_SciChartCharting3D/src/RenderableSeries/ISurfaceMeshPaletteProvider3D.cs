/*
 * Palette hook that returns a nullable colour for each surface cell, addressed by X and Z index.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows;

    public interface ISurfaceMeshPaletteProvider3D : IPaletteProvider3D
    {
        System.Nullable<System.Windows.Media.Color> OverrideCellColor(IRenderableSeries3D series, int xIndex, int zIndex);
    }
}
