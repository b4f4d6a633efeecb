using System.Windows;
using SciChart.Core.Messaging;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Published when a render surface took a new pixel size.
    /// </summary>
    public class RenderSurfaceResizedMessage : LoggedMessageBase
    {
        public RenderSurfaceResizedMessage(object sender, Size viewportSize) : base(sender)
        {
            ViewportSize = viewportSize;
        }

        public Size ViewportSize { get; private set; }
    }

    /// <summary>
    /// Published when a render surface failed to start its renderer.
    /// </summary>
    public class SurfaceErrorMessage : LoggedMessageBase
    {
        public SurfaceErrorMessage(object sender, string message) : base(sender)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
