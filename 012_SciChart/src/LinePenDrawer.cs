/*
 * Builds 2D pens from WPF lines or stroke styles and batch-draws colored vertex lists. The
 * thickness is rescaled when the context is an IVxRenderContext.
 */
using SciChart.Charting.Visuals;
using SciChart.Charting2D.Interop;
using SciChart.Drawing.Common;
using System.Collections.Generic;
using System.Windows.Shapes;
using RenderContextExtensions = SciChart.Charting.RenderContextExtensions;

internal static class LinePenDrawer
{
    /// <summary>
    /// The vertex carries only a color, with NaN for both coordinates.
    /// </summary>
    public static XyColorVertex CreateGapVertex(uint color)
    {
        return new XyColorVertex(float.NaN, float.NaN, color);
    }

    internal static IPen2D CreateLinePen(IRenderContext2D renderContext, Line line)
    {
        return CreateStrokePen(renderContext, StrokeStyle.FromLine(line, true));
    }

    internal static IPen2D CreateStrokePen(IRenderContext2D renderContext, StrokeStyle strokeStyle)
    {
        IVxRenderContext vxContext = renderContext as IVxRenderContext;
        // Contexts that are not IVxRenderContext use the plain extension pen, with no thickness
        // transform.
        if (vxContext == null)
        {
            return RenderContextExtensions.CreatePen(renderContext, strokeStyle);
        }
        // The thickness is adjusted for the context's transform before the pen is made.
        float strokeThickness = StrokeHelper.CalculateTransformedThickness(vxContext, strokeStyle.AntiAliasing, false, strokeStyle.StrokeThickness);
        return renderContext.CreatePen(strokeStyle.Stroke, strokeStyle.AntiAliasing, strokeThickness, strokeStyle.Opacity, strokeStyle.StrokeDashArray, strokeStyle.StrokeLineCap);
    }

    public static void DrawVertexLines(IVxRenderContext renderContext, StrokeHelper strokeHelper, List<XyColorVertex> vtx)
    {
        // A null context and a null or empty list are skipped, so nothing is drawn.
        if ((renderContext != null) && ((vtx != null) && (vtx.Count != 0)))
        {
            XyColorVertex[] array = vtx.ToArray();
            // The list is copied to an array for the batch call, and the stroke helper itself
            // serves as the pen.
            renderContext.DrawLinesBatch(array, array.Length, (IPen2D) strokeHelper, true, false, true, null);
        }
    }
}
