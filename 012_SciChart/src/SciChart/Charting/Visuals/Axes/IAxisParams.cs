using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    public interface IAxisParams
    {
        /// <summary>
        /// Gets or sets the Range of the Axis
        /// </summary>
        IRange VisibleRange { get; set; }

        /// <summary>
        /// Gets or sets the Growby value for the Axis. This value is how much to grow the visible range by on zooming/auto-range
        /// </summary>
        IRange<double> GrowBy { get; set; }

        /// <summary>
        /// Gets or sets the Minor Delta for the Axis
        /// </summary>
        IComparable MinorDelta { get; set; }

        /// <summary>
        /// Gets or sets the Major Delta for the Axis. Can be used to set the delta between ticks. 
        /// </summary>
        IComparable MajorDelta { get; set; }
        /// <summary>
        /// A method with no arguments, kept apart from the settable VisibleRange; the maximum range
        /// is only read, never assigned, through this interface.
        /// </summary>
        IRange GetMaximumRange();
    }
}
