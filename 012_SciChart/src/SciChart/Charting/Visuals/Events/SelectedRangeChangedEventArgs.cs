using System;

using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Events
{
    /// <summary>
    /// The event args which is passed to the SelectedRangeChanged event handler
    /// </summary>
    public class SelectedRangeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the value of the selected axis range
        /// </summary>
        public IRange SelectedRange { get; private set; }

        /// <summary>
        /// Gets the type of event which triggered the SelectedRangeChanged event.
        /// </summary>
        public SelectedRangeEventType EventType { get; private set; }

        /// <summary>
        /// Internal constructor of the <see cref="SelectedRangeChangedEventArgs"/> class using two bounds
        /// </summary>
        /// <param name="min">Specifies the lower bound of the range</param>
        /// <param name="max">Specifies the upper bound of the range</param>
        /// <param name="eventType">Specified the event type which triggered the SelectedRangeChanged event</param>
        internal SelectedRangeChangedEventArgs(IComparable min, IComparable max, SelectedRangeEventType eventType)
        {
            // Both constructors end here, so SelectedRange is always what RangeFactory.NewRange
            // builds from the two bounds, not the IRange object passed to the other constructor.
            // Min and max are passed through unchecked and in the given order.
            SelectedRange = RangeFactory.NewRange(min, max);
            // Setters are private, so handlers can read the range and trigger type but cannot
            // change them.
            EventType = eventType;
        }

        /// <summary>
        /// Internal constructor of the <see cref="SelectedRangeChangedEventArgs"/> class using one <see cref="IRange"/>
        /// </summary>
        /// <param name="range">Specifies the range</param>
        /// <param name="eventType">Specified the event type which triggered the SelectedRangeChanged event</param>
        internal SelectedRangeChangedEventArgs(IRange range, SelectedRangeEventType eventType) : this(range.Min, range.Max, eventType)
        {
        }
    }
}
