/*
 * Accepts drawing calls and produces no output. Its viewport is Size.Empty, Clear and Dispose do
 * nothing, and each Begin call returns a new path that ignores its points. Base helpers such as
 * DrawLine, FillPolygon and DrawSprites end in these paths, so they draw nothing either. Calls the
 * base leaves unsupported, such as CreateBrush or DrawText, still throw NotSupportedException.
 */
using System.Collections.Generic;
using System.Windows;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Render context handed out when a surface cannot draw: every path it opens takes points and
    /// draws nothing.
    /// </summary>
    public class EmptyRenderContext : RenderContextBase
    {
        /// <summary>
        /// A single layer set kept for the context's lifetime, which the base flush methods act on.
        /// </summary>
        private readonly RenderOperationLayers _layers = new RenderOperationLayers();

        /// <summary>
        /// Gets its own new font cache, shared with no other context.
        /// </summary>
        public EmptyRenderContext() : base(new Dictionary<FontCacheKey, ISprite2D>())
        {
        }

        public override RenderOperationLayers Layers
        {
            get { return _layers; }
        }

        public override Size ViewportSize
        {
            get { return Size.Empty; }
        }

        public override void Clear()
        {
        }

        public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
        {
            return new EmptyPath();
        }

        public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0)
        {
            return new EmptyPath();
        }

        public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
        {
            return new EmptyPath();
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Begin and MoveTo return the same instance, so chained calls carry on without allocating.
        /// </summary>
        private sealed class EmptyPath : IPathDrawingContext
        {
            public IPathDrawingContext Begin(IPathColor color, double x, double y)
            {
                return this;
            }

            public IPathDrawingContext MoveTo(double x, double y)
            {
                return this;
            }

            public void End()
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
