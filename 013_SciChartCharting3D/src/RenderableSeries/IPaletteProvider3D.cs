namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows;

    /// <summary>
    /// 3D palette provider. Implementation should also inherit one of
    /// <see cref="IStrokePaletteProvider3D"/>, <see cref="IFillPaletteProvider3D"/>,
    /// <see cref="IPointMarkerPaletteProvider3D"/> or <see cref="ISurfaceMeshPaletteProvider3D"/>,
    /// depending on the series type
    /// </summary>
    public interface IPaletteProvider3D
    {
        /// <summary>
        /// Called when the provider is attached to a series, and OnDetached when it is removed.
        /// </summary>
        void OnAttach(IRenderableSeries3D renderSeries);

        void OnDetached();
    }
}
