/*
 * Root grid contract that publishes mouse and touch events, supports hit testing and captures
 * mouse.
 */
using SciChart.Core.Framework;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.Visuals
{
    #region Using

    #endregion

    public interface IMainGrid : IPublishMouseEvents, IPublishTouchEvents, IHitTestable
    {
        bool CaptureMouse();

        void ReleaseMouseCapture();
    }
}
