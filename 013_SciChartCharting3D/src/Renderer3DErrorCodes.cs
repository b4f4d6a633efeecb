/*
 * Defines error codes, each a static readonly RendererErrorCode wrapping a message that explains
 * why a 3D render pass stopped: the surface's render viewport is null, or one of the X, Y or Z
 * axes is null. The class derives from RendererErrorCodes, so these codes sit alongside the
 * inherited ones for logging.
 */
using SciChart.Charting.Services;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Contains RendererErrorCode constants for Logging errors related to the <see cref="RenderSurface3D"/> and 
    /// the <see cref="UltrasharpRenderSurface3D"/> classes. 
    /// </summary>
    internal class Renderer3DErrorCodes : RendererErrorCodes
    {
        // SciChart3DSurface Terminal Errors
        internal static readonly RendererErrorCode BecauseViewportIsNull = new RendererErrorCode("Because the SciChart3DSurface.RenderSurface.Viewport is null");

        // Invalidate Render Buffer Terminal Errors
        internal static readonly RendererErrorCode BecauseXAxisIsNull = new RendererErrorCode("Because the SciChart3DSurface.XAxis property is null. Please ensure that the SciChart3DSurface.XAxis, YAxis and ZAxis properties have been set, e.g. check for binding errors if using MVVM");
        /// <summary>
        /// All three axis messages share the same binding advice and differ only in the named
        /// property, so a logged code shows which axis was missing.
        /// </summary>
        internal static readonly RendererErrorCode BecauseZAxisIsNull = new RendererErrorCode("Because the SciChart3DSurface.ZAxis property is null. Please ensure that the SciChart3DSurface.XAxis, YAxis and ZAxis properties have been set, e.g. check for binding errors if using MVVM");
        internal static readonly RendererErrorCode BecauseYAxisIsNull = new RendererErrorCode("Because the SciChart3DSurface.YAxis property is null. Please ensure that the SciChart3DSurface.XAxis, YAxis and ZAxis properties have been set, e.g. check for binding errors if using MVVM");

    }
}
