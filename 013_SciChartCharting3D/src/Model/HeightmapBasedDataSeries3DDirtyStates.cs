/*
 * Flags marking which parts are dirty; Mesh | Heightmap is 3, and Clean is 0.
 */
namespace SciChart.Charting3D.Model
{
    using System.Windows;

    [System.Flags]
    public enum HeightmapBasedDataSeries3DDirtyStates
    {
        Clean = 0x00,
        Mesh = 0x01,
        Heightmap = 0x02
    }
}
