using System;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Provides event data referencing an <see cref="IRenderSurface2D"/>
    /// </summary>
    public class DrawEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawEventArgs"/> class.
        /// </summary>
        /// <param name="renderSurface">The render surface.</param>
        public DrawEventArgs(IRenderSurface2D renderSurface)
        {
            // RenderSurface2D has a private setter and is assigned only here, so this is the one
            // place to reject a missing surface.
            Guard.NotNull(renderSurface, "renderSurface");
            RenderSurface2D = renderSurface;
        }

        /// <summary>
        /// Gets the render surface.
        /// </summary>
        public IRenderSurface2D RenderSurface2D { get; private set; }
    }
}
