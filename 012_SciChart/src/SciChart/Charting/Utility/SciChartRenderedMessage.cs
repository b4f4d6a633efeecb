using SciChart.Core.Messaging;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Utility
{
    /// <summary>
    /// Published on a surface's message hub after each frame it has drawn.
    /// </summary>
    public class SciChartRenderedMessage : LoggedMessageBase
    {
        public SciChartRenderedMessage(object sender, IRenderContext2D renderContext)
            : base(sender)
        {
            RenderContext = renderContext;
        }

        public IRenderContext2D RenderContext { get; private set; }
    }
}
