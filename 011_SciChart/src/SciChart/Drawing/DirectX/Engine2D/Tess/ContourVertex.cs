/*
 * Pairs a contour point's position with an untyped data object.
 */
using SciChart.Charting;

namespace SciChart.Drawing.DirectX.Engine2D.Tess
{
    struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }
}
