/*
 * Each value equals the multisample count in its name, and None is 1.
 */
namespace SciChart.Charting3D
{
    public enum FullScreenAntiAliasingMode
    {
        None = 1,

        MSAA2x = 2,

        MSAA4x = 4,

        MSAA8x = 8,
    }
}
