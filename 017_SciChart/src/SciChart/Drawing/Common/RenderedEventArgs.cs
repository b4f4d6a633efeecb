using System;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Raised after a frame was drawn; Duration is the time the Draw handlers took.
    /// </summary>
    public class RenderedEventArgs : EventArgs
    {
        public RenderedEventArgs(TimeSpan duration)
        {
            Duration = duration;
        }

        public TimeSpan Duration { get; private set; }
    }
}
