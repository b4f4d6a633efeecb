namespace SciChart.Drawing.DirectX.Engine2D.Tess
{
    /// <summary>
    /// A point in the tessellator's space; polygons are passed in with Z = 0.
    /// </summary>
    internal struct Vec3
    {
        public float X;
        public float Y;
        public float Z;
    }
}
