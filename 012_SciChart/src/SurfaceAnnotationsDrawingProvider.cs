/*
 * Draws annotations for a chart surface: on each draw call it reads the surface's annotation
 * collection and has that collection reposition its annotations for the given render pass.
 */
using SciChart.Charting.Services;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Drawing.Common;

internal class SurfaceAnnotationsDrawingProvider : IAnnotationsDrawingProvider
{
    private readonly ISciChartSurface _parentSurface;

    public SurfaceAnnotationsDrawingProvider(ISciChartSurface parentSurface)
    {
        _parentSurface = parentSurface;
    }

    public void DrawAnnotations(IRenderContext2D renderContext, RenderPassInfo rpi)
    {
        // The collection is read on every call, not cached, so a collection replaced on the
        // surface is still used.
        var annotations = _parentSurface.Annotations;

        // A surface with no annotation collection draws nothing.
        if (annotations == null)
        {
            return;
        }

        annotations.RefreshPositions(rpi);
    }
}
