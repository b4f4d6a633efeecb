#region

using SciChart.Drawing.Common;

#endregion

namespace SciChart.Charting.Services
{
    /// <summary>
    /// The SCICHART Renderer calls into DataContext and RenderContext implementations of the Drawing.Components assembly,
    /// to draw the scene to a surface
    /// </summary>
    public interface ISciChartRenderer
    {
        /// <summary>
        /// Called once only per frame from the SCICHART core rendering loop. 
        /// Calls RenderWindows for each Viewport, per surface to draw the whole view to the RenderContext
        /// </summary>
        /// <param name="renderContext">An object implementing IRenderContext2D, from Drawing.Components assembly</param>
        RendererErrorCode RenderLoop(IRenderContext2D renderContext);
    }
}
