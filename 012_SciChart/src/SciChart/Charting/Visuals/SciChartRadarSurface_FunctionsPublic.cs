using System.Windows;

using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals
{
    partial class SciChartRadarSurface : ISciChartSurfaceBase
    {
        /// <summary>
        /// Identifies whether the visual element is visible on the screen
        /// </summary>
        bool ISciChartSurfaceBase.IsVisible { get { return this.IsVisible; } }
        /// <summary>
        /// Synchronous version of the redraw method of the <see cref="SciChartRadarSurface"/>. Draws under the sync root
        /// and then releases the pending draw flag.
        /// </summary>
        private void DrawingLoop()
        {
            lock (SyncRoot)
            {
                this.DoDrawingLoop();
            }

            // The pending flag is cleared only after drawing, so Draw events raised while drawing
            // are dropped rather than queued again.
            _isPendingNextDraw = false;
        }
    }
}
