using SciChart.Charting.Services;
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Draws the frames of a <see cref="SciChart3DSurface"/>: the viewport manager gives each axis
    /// its range, the axes give the coordinate calculators of the render pass, and the viewport
    /// draws the scene with them.
    /// </summary>
    public class SciChart3DRenderer : ISciChart3DRenderer
    {
        private readonly SciChart3DSurface _surface;

        public SciChart3DRenderer(SciChart3DSurface surface)
        {
            _surface = surface;
        }

        public RendererErrorCode RenderLoop()
        {
            var xAxis = _surface.XAxis;
            var yAxis = _surface.YAxis;
            var zAxis = _surface.ZAxis;
            if (xAxis == null) return Renderer3DErrorCodes.BecauseXAxisIsNull;
            if (yAxis == null) return Renderer3DErrorCodes.BecauseYAxisIsNull;
            if (zAxis == null) return Renderer3DErrorCodes.BecauseZAxisIsNull;

            var viewport = _surface.Viewport3D as Viewport3D;
            if (viewport == null) return Renderer3DErrorCodes.BecauseViewportIsNull;

            var viewportManager = _surface.ViewportManager;
            if (viewportManager == null) return RendererErrorCodes.BecauseViewportManagerIsNull;

            var renderPassInfo = new RenderPassInfo3D { WorldDimensions = _surface.WorldDimensions };
            SetRange(xAxis, viewportManager.CalculateNewXAxisRange(xAxis));
            SetRange(yAxis, viewportManager.CalculateNewYAxisRange(yAxis, renderPassInfo));
            SetRange(zAxis, viewportManager.CalculateNewZAxisRange(zAxis, renderPassInfo));

            renderPassInfo.XCalc = xAxis.GetCurrentCoordinateCalculator();
            renderPassInfo.YCalc = yAxis.GetCurrentCoordinateCalculator();
            renderPassInfo.ZCalc = zAxis.GetCurrentCoordinateCalculator();
            renderPassInfo.HasChanges = xAxis.HasChanges || yAxis.HasChanges || zAxis.HasChanges;
            xAxis.HasChanges = yAxis.HasChanges = zAxis.HasChanges = false;

            viewport.Render(renderPassInfo);
            viewportManager.OnParentSurfaceRendered(_surface);
            return RendererErrorCodes.Success;
        }

        /// <summary>
        /// The new range is set only when it differs from the axis's, with the axis suspended so
        /// that setting it doesn't ask for another frame.
        /// </summary>
        private static void SetRange(IAxis3D axis, IRange range)
        {
            if (range == null || range.Equals(axis.VisibleRange))
            {
                return;
            }

            using (var suspender = axis.SuspendUpdates())
            {
                suspender.ResumeTargetOnDispose = false;
                axis.VisibleRange = range;
            }
        }
    }
}
