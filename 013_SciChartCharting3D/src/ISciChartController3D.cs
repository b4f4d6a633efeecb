/*
 * Adds Z-axis zoom extents to the chart controller, either at once or animated over a TimeSpan.
 */
using System;

using SciChart.Charting.Visuals;
using SciChart.Core.Framework;


namespace SciChart.Charting3D
{
    public interface ISciChartController3D : ISciChartController, ISuspendable, IInvalidatableElement
    {
        void ZoomExtentsZ();

        void AnimateZoomExtentsZ(TimeSpan duration);
    }
}
