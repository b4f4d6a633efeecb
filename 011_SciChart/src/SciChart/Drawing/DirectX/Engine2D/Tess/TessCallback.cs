/*
 * Given a position, data objects and float weights, returns combined data.
 */
namespace SciChart.Drawing.DirectX.Engine2D.Tess
{
    internal delegate object CombineCallback(Vec3 position, object[] data, float[] weights);
}
