/*
 * Defines two heightmap payloads holding height values and cell colours for a CountX by CountZ
 * grid; the second adds an array of X and Z offsets.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.PointMarkers;
    using SciChart.Core;

    public struct HeightmapData
    {
        public float[] HeightCoords;
        public uint[] CellColors;

        public int CountX;
        public int CountZ;
    }

    public struct HeightmapOffsetsXZData
    {
        public float[] HeightCoords;
        public float[] OffsetsXZCoords;
        public uint[] CellColors;
        public int CountX;
        public int CountZ;
    }
}
