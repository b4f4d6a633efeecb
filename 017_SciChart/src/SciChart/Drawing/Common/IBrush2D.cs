/*
 * A brush is a path color that also reports whether it alpha-blends.
 */
namespace SciChart.Drawing.Common
{
    public interface IBrush2D : IPathColor
    {
        bool AlphaBlend { get; }
    }
}
