/*
 * Delegate for drawing one histogram bar from its geometry, its ask and bid volumes and the
 * maximum deltas passed alongside them.
 */
using SciChart.Drawing.Common;

// ReSharper disable InconsistentNaming
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public delegate void DrawHistoBarSignature(IRenderContext2D renderContext, float barCenter,
        double barWidth, double barHeight, double xLeft, double xRight, long askVolume, long bidVolume, double askMaxBarDelta, double bidMaxBarDelta, double maxBarDelta);
}
