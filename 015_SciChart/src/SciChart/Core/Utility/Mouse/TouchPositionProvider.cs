using System.Windows;
using System.Windows.Input;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// Gets the <see cref="TouchPointCollection"/> from a <see cref="TouchFrameEventArgs"/>, with points
    /// relative to the source element
    /// </summary>
    internal class TouchPositionProvider : ITouchPositionProvider
    {
        public TouchPointCollection GetPosition(IPublishMouseEvents source, TouchFrameEventArgs e)
        {
            // A source that is not a UIElement reaches GetTouchPoints as null, so points are then
            // not relative to the chart element.
            return e.GetTouchPoints(source as UIElement);
        }
    }
}
