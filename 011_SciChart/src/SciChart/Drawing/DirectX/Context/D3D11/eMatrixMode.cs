/*
 * Lists three matrix kinds: world, view and projection, in that order.
 */
namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal enum eMatrixMode
    {
        World,
        View,
        Projection
    }
}
