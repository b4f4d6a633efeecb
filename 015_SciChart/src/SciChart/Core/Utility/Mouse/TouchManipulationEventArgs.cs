using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// Provides data for a manipulation event
    /// </summary>
    public class TouchManipulationEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs an instance of TouchManipulationEventArgs
        /// </summary>
        /// <param name="touchPoints">A set of active touch points</param>
        public TouchManipulationEventArgs(IEnumerable<TouchPoint> touchPoints)
        {
            // The sequence is stored as given, not copied, so a lazy or caller-owned collection is
            // enumerated on each read and reflects later changes; null is accepted and surfaces
            // only when TouchPoints is enumerated.
            TouchPoints = touchPoints;
        }

        /// <summary>
        /// Gets or sets whether or not the touch event has been handled and will no longer be propagated
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// The touch points provided by this event
        /// </summary>
        public IEnumerable<TouchPoint> TouchPoints { get; set; }
    }
}
