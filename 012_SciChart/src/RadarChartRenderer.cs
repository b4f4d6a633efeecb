/*
 * Renders a radar chart surface in one pass. A surface with no render surface or no radar axes is
 * skipped. Otherwise, updates are suspended, the context is cleared, and axes and polygon series
 * are drawn in an order set by DrawSeriesAboveAxis. The surface is then told that rendering
 * finished. Polygon series are not drawn when the context is a WpfRenderContext2D. The static
 * helpers keep no state, and the renderer holds only its surface.
 */
using System.Linq;

using SciChart.Charting.Services;
using SciChart.Charting.Visuals;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;

internal class RadarChartRenderer : IRadarChartRenderer, ISciChartRenderer
{
    private readonly SciChartRadarSurface _surface;

    public RadarChartRenderer(SciChartRadarSurface surface)
    {
        _surface = surface;
    }

    public RendererErrorCode RenderLoop(IRenderContext2D renderContext)
    {
        if (CanRender(_surface))
        {
            using (var suspender = _surface.SuspendUpdates())
            {
                // Clearing ResumeTargetOnDispose keeps the end of the using block from resuming
                // the surface's updates.
                suspender.ResumeTargetOnDispose = false;
                renderContext.Clear();
                
                // Whatever draws later paints over what was drawn earlier. When this flag is
                // false, series cover the axis grid lines and bands; when it is true, the axes
                // cover the series.
                if (!_surface.DrawSeriesAboveAxis)
                {
                    DrawRadarAxes(_surface, renderContext);
                    if (!(renderContext is WpfRenderContext2D))
                    {
                        DrawPolygonSeries(_surface, renderContext);
                    }
                }
                else
                {
                    if (!(renderContext is WpfRenderContext2D))
                    {
                        DrawPolygonSeries(_surface, renderContext);
                    }

                    DrawRadarAxes(_surface, renderContext);
                }

                // This is called while updates are still suspended, before the suspender is
                // disposed.
                _surface.OnSciChartRendered();
            }
        }

        // Success is returned even when CanRender fails and nothing is drawn.
        return RendererErrorCodes.Success;
    }

    private bool CanRender(SciChartRadarSurface surface)
    {
        return surface.RenderSurface != null &&
               !surface.RadarAxes.IsNullOrEmpty();
    }

    /// <summary>
    /// Unselected series are drawn before selected ones, so selected series end up painted on top
    /// of the others.
    /// </summary>
    internal static void DrawPolygonSeries(ISciChartRadarSurface surface, IRenderContext2D renderContext)
    {
        // Draw unselected series first
        foreach (var rSeries in surface.RenderableSeries.Where(r => !r.IsSelected))
        {
            rSeries.OnDraw(renderContext);
        }

        // Draw selected series
        foreach (var rSeries in surface.SelectedRenderableSeries)
        {
            rSeries.OnDraw(renderContext);
        }
    }

    internal static void DrawRadarAxes(ISciChartRadarSurface surface, IRenderContext2D renderContext)
    {
        foreach (var radarAxis in surface.RadarAxes)
        {
            radarAxis.ValidateAxis();
            radarAxis.OnDraw(renderContext, null);
            radarAxis.DrawGridLinesAndBands(renderContext);
        }

        // The layers are flushed once, after every axis has drawn, rather than once per axis.
        renderContext.Layers.Flush();
    }
}
