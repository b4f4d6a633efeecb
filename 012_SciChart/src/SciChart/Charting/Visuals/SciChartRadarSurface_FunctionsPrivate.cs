/*
 * Dispatcher callback for Low RenderPriority; passes DrawingLoop to
 * CompositionSyncedDelegate.Create.
 */
using System;

using SciChart.Core.Utility;

namespace SciChart.Charting.Visuals
{
    //Private Functions
    partial class SciChartRadarSurface 
    {
        private void DrawingLoopCompositionTargetHandler()
        {
            CompositionSyncedDelegate.Create(new Action(DrawingLoop));
        }
    }
}
