using System.Windows;
using System.Windows.Input;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// Defines an interface for providing relative touch positions
    /// </summary>
    public interface ITouchPositionProvider
    {
        /// <summary>
        /// Gets a set of TouchPoints given in element coordinates
        /// </summary>
        /// <param name="source">The event that invoked the method</param>
        /// <param name="e">The TouchFrameEventArgs provided by a TouchFrame</param>
        /// <returns>A collection of touchpoints</returns>
        TouchPointCollection GetPosition(IPublishMouseEvents source, TouchFrameEventArgs e);
    }
}
