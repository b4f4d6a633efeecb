using System;
using System.Windows;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// The mouse buttons of a modifier mouse event; several can be pressed together.
    /// </summary>
    [Flags]
    public enum MouseButtons
    {
        None = 0,
        Left = 1,
        Middle = 2,
        Right = 4,
    }

    /// <summary>
    /// A mouse event as the modifiers receive it: the point relative to the element that published
    /// it, the buttons, the modifier keys held and the wheel delta. IsMaster is true on the surface
    /// the mouse is over. A receiver that acts on it sets Handled.
    /// </summary>
    public class ModifierMouseArgs : EventArgs
    {
        public ModifierMouseArgs(Point mousePoint, MouseButtons mouseButtons, MouseModifier modifier, int delta, bool isMaster)
        {
            MousePoint = mousePoint;
            MouseButtons = mouseButtons;
            Modifier = modifier;
            Delta = delta;
            IsMaster = isMaster;
        }

        public Point MousePoint { get; set; }

        public MouseButtons MouseButtons { get; set; }

        public MouseModifier Modifier { get; set; }

        public int Delta { get; set; }

        public bool IsMaster { get; set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// Receives the mouse events of an element through the <see cref="MouseManager"/>.
    /// </summary>
    public interface IReceiveMouseEvents
    {
        bool IsEnabled { get; set; }

        /// <summary>
        /// False while the receiver should be passed over, e.g. when it is disabled or detached.
        /// </summary>
        bool CanReceiveMouseEvents();

        void OnModifierMouseDown(ModifierMouseArgs e);

        void OnModifierMouseMove(ModifierMouseArgs e);

        void OnModifierMouseUp(ModifierMouseArgs e);

        void OnModifierMouseWheel(ModifierMouseArgs e);

        void OnMasterMouseLeave(ModifierMouseArgs e);
    }

    /// <summary>
    /// Receives the touch points that go down, move and go up over an element.
    /// </summary>
    public interface IReceiveTouchEvents
    {
        void OnModifierTouchDown(TouchManipulationEventArgs e);

        void OnModifierTouchMove(TouchManipulationEventArgs e);

        void OnModifierTouchUp(TouchManipulationEventArgs e);
    }
}
