/*
 * Range arithmetic for axis interaction: zooming between two coordinates or by fractions,
 * scrolling by pixels toward the minimum, the maximum or both, and clipping to a maximum range.
 */
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    public interface IAxisInteractivityHelper
    {
        IRange Zoom(IRange initialRange, double fromCoord, double toCoord);

        IRange ZoomBy(IRange initialRange, double minFraction, double maxFraction);

        IRange ScrollInMinDirection(IRange rangeToScroll, double pixels);

        IRange ScrollInMaxDirection(IRange rangeToScroll, double pixels);

        IRange Scroll(IRange rangeToScroll, double pixels);

        /// <summary>
        /// The ClipMode argument chooses how rangeToClip is clipped against maximumRange.
        /// </summary>
        IRange ClipRange(IRange rangeToClip, IRange maximumRange, ClipMode clipMode);
    }
}
