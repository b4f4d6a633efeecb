using SciChart.Core.Messaging;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Logged message asking the chart to zoom to the extents of its data; with ZoomYOnly, only the
    /// Y axis.
    /// </summary>
    public class ZoomExtentsMessage : LoggedMessageBase
    {
        public ZoomExtentsMessage(object sender)
            : this(sender, false)
        {
        }

        public ZoomExtentsMessage(object sender, bool zoomYOnly)
            : base(sender)
        {
            ZoomYOnly = zoomYOnly;
        }

        public bool ZoomYOnly { get; private set; }
    }
}
