/*
 * Contract for drawing annotations into a 2D render context, using the current render pass
 * information.
 */
using SciChart.Charting.Services;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Annotations
{
    public interface IAnnotationsDrawingProvider
    {
        void DrawAnnotations(IRenderContext2D renderContext, RenderPassInfo rpi);
    }
}
