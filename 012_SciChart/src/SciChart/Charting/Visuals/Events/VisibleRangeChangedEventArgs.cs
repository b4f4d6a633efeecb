using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Events
{
    /// <summary>
    /// Provides arguments for an event when the <see cref="Axes.IAxis.VisibleRange"/> is changed.
    /// </summary>
    public class VisibleRangeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="oldRange">Old <see cref="IRange"/> range</param>
        /// <param name="newRange">New <see cref="IRange"/> range</param>
        /// <param name="isAnimationChange">Indicates that the range changed during an animation</param>
        public VisibleRangeChangedEventArgs(IRange oldRange, IRange newRange, bool isAnimationChange)
        {
            // Both ranges are kept as the same references passed in, not copied, so a later change
            // to either range object shows through this instance.
            OldVisibleRange = oldRange;
            NewVisibleRange = newRange;
            // Handlers can test this flag to skip costly work on each animation frame and act once
            // the range settles.
            IsAnimating = isAnimationChange;
        }

        /// <summary>
        /// Gets / sets the <see cref="IRange"/> range before the change
        /// </summary>
        public IRange OldVisibleRange { get; private set; }

        /// <summary>
        /// Gets / sets the <see cref="IRange"/> range after the change
        /// </summary>
        public IRange NewVisibleRange { get; private set; }

        /// <summary>
        /// Gets / sets whether the range change is from an animation
        /// </summary>
        public bool IsAnimating { get; private set; }
    }
}
