/*
 * Defines an enum of three states; None has value zero, so it is the default.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    public enum ResamplingZoomState
    {
        None,
        ZoomOut,
        ZoomIn
    }
}
