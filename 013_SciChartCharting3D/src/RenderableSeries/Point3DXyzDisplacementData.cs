/*
 * Works like Point3DXyzData but with one colour array and an extra float array of displacement
 * values.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using SciChart.Core.Extensions;

    public struct Point3DXyzDisplacementData
    {
        public float[] XCoords, YCoords, ZCoords, DisplacementCoords;
        public uint[] Colors;
        public float[] Scales;
        public int[] Dimensions;
    }
}
