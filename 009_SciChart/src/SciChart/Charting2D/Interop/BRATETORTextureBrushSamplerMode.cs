/*
 * A two-value sampler setting where Linear is 0 and Point is 1.
 */
namespace SciChart.Charting2D.Interop
{
    public enum BRATETORTextureBrushSamplerMode : int
    {
        Linear = 0,
        Point,
    };
}
