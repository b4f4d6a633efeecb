using System;
using System.Windows;
using System.Windows.Input;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// An element whose mouse input the <see cref="MouseManager"/> hands on to the modifiers.
    /// </summary>
    public interface IPublishMouseEvents
    {
        event MouseEventHandler MouseMove;

        event MouseButtonEventHandler MouseDown;

        event MouseButtonEventHandler MouseUp;

        event MouseWheelEventHandler MouseWheel;

        event MouseEventHandler MouseLeave;
    }

    /// <summary>
    /// Marks an element whose touch events the chart listens to.
    /// </summary>
    public interface IPublishTouchEvents
    {
    }

    public interface IMousePositionProvider
    {
        Point GetPosition(IPublishMouseEvents source, MouseEventArgs e);
    }

    /// <summary>
    /// Modifier keys held with a mouse action; several can be combined.
    /// </summary>
    [Flags]
    public enum MouseModifier
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4,
    }
}
