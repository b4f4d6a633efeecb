/*
 * Suspendable, invalidatable controller offering zoom to extents on both axes, X only or Y only,
 * each with an animated variant taking a duration.
 */
#region


using System;
using SciChart.Core.Framework;

#endregion

namespace SciChart.Charting.Visuals
{
    public interface ISciChartController : ISuspendable, IInvalidatableElement
    {
        void ZoomExtents();
        void AnimateZoomExtents(TimeSpan duration);
        void ZoomExtentsY();
        void AnimateZoomExtentsY(TimeSpan duration);
        void ZoomExtentsX();
        void AnimateZoomExtentsX(TimeSpan duration);
    }
}
