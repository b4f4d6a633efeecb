/*
 * Routes the WPF mouse and touch input of publishing elements to subscribed receivers.
 * MouseManager keeps one Subscription per element, created on the first Subscribe; it hooks the
 * element's button, wheel and leave events, a MouseMoveSubscription for moves and the
 * application-wide touch frame event, and turns each event into a ModifierMouseArgs handed to the
 * receivers in subscription order. Unsubscribe disposes the Subscription, which unhooks those
 * handlers and forgets its receivers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using A;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// Subscribes receivers, such as the chart modifiers, to the mouse input of an element.
    /// </summary>
    public interface IMouseManager
    {
        void Subscribe(IPublishMouseEvents element, IReceiveMouseEvents receiver);

        /// <summary>
        /// Ends every subscription on the element.
        /// </summary>
        void Unsubscribe(IPublishMouseEvents element);
    }

    /// <summary>
    /// Hands the mouse input of an element to the receivers subscribed on it as
    /// <see cref="ModifierMouseArgs"/>: the point relative to the element, the buttons and the
    /// modifier keys held. Moves are passed on at most once per rendered frame; touch points over
    /// the element go to receivers that also take touch events.
    /// </summary>
    public class MouseManager : IMouseManager
    {
        private readonly IMousePositionProvider _positionProvider = new MousePositionProvider();
        private readonly ITouchPositionProvider _touchPositionProvider = new TouchPositionProvider();
        private readonly Dictionary<IPublishMouseEvents, Subscription> _subscriptions = new Dictionary<IPublishMouseEvents, Subscription>();

        public void Subscribe(IPublishMouseEvents element, IReceiveMouseEvents receiver)
        {
            Subscription subscription;
            // The first receiver on an element creates its Subscription, which hooks the element's
            // events; later receivers share it. The element is the dictionary key, so a null
            // element throws.
            if (!_subscriptions.TryGetValue(element, out subscription))
            {
                subscription = new Subscription(this, element);
                _subscriptions.Add(element, subscription);
            }
            // Subscribing the same receiver twice is ignored, so it is called once per event.
            if (!subscription.Receivers.Contains(receiver))
            {
                subscription.Receivers.Add(receiver);
            }
        }

        public void Unsubscribe(IPublishMouseEvents element)
        {
            Subscription subscription;
            // An element with no subscription is ignored. Receivers cannot be removed one by one:
            // the whole subscription goes.
            if (_subscriptions.TryGetValue(element, out subscription))
            {
                subscription.Dispose();
                _subscriptions.Remove(element);
            }
        }

        /// <summary>
        /// The buttons that are down during a move, or the one that changed on a press or release.
        /// </summary>
        internal static MouseButtons GetButtons(MouseEventArgs e)
        {
            var buttonEvent = e as MouseButtonEventArgs;
            // Press and release report only the button that changed, e.g. pressing Right while
            // Left is held gives Right alone; wheel, move and leave events are not
            // MouseButtonEventArgs and fall through to the held-button states.
            if (buttonEvent != null)
            {
                return ToMouseButtons(buttonEvent.ChangedButton);
            }

            // Flags are combined: Left and Right held during a move give Left | Right, value 5.
            var buttons = MouseButtons.None;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                buttons |= MouseButtons.Left;
            }
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                buttons |= MouseButtons.Middle;
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                buttons |= MouseButtons.Right;
            }
            return buttons;
        }

        internal static MouseButtons ToMouseButtons(MouseButton button)
        {
            switch (button)
            {
                case MouseButton.Left:
                    return MouseButtons.Left;
                case MouseButton.Middle:
                    return MouseButtons.Middle;
                case MouseButton.Right:
                    return MouseButtons.Right;
                // The extra X buttons have no MouseButtons value and map to None.
                default:
                    return MouseButtons.None;
            }
        }

        /// <summary>
        /// Calls each receiver that can take the event, in the order they subscribed.
        /// </summary>
        internal static void Dispatch(IEnumerable<IReceiveMouseEvents> receivers, ModifierMouseArgs args, Action<IReceiveMouseEvents, ModifierMouseArgs> action)
        {
            // The list is copied first so a receiver may subscribe or unsubscribe during its call
            // without breaking the enumeration. All eligible receivers get the same args instance
            // and are all called even after one sets Handled, so later receivers can see that
            // flag.
            foreach (var receiver in receivers.ToList())
            {
                if (receiver.CanReceiveMouseEvents())
                {
                    action(receiver, args);
                }
            }
        }

        private sealed class Subscription : IDisposable
        {
            private readonly MouseManager _manager;
            private readonly IPublishMouseEvents _element;
            private readonly MouseMoveSubscription _moves;

            internal readonly List<IReceiveMouseEvents> Receivers = new List<IReceiveMouseEvents>();

            internal Subscription(MouseManager manager, IPublishMouseEvents element)
            {
                _manager = manager;
                _element = element;
                _moves = new MouseMoveSubscription(element);
                _moves.MouseMoved += OnMouseMove;
                element.MouseDown += OnMouseDown;
                element.MouseUp += OnMouseUp;
                element.MouseWheel += OnMouseWheel;
                element.MouseLeave += OnMouseLeave;
                // Touch.FrameReported is static, so it keeps this subscription reachable until
                // Dispose removes the handler.
                Touch.FrameReported += OnTouchFrameReported;
            }

            public void Dispose()
            {
                _moves.Dispose();
                _element.MouseDown -= OnMouseDown;
                _element.MouseUp -= OnMouseUp;
                _element.MouseWheel -= OnMouseWheel;
                _element.MouseLeave -= OnMouseLeave;
                Touch.FrameReported -= OnTouchFrameReported;
                Receivers.Clear();
            }

            private ModifierMouseArgs ToArgs(MouseEventArgs e, int delta)
            {
                var point = _manager._positionProvider.GetPosition(_element, e);
                // IsMaster is always true here, and delta is zero except for wheel events.
                return new ModifierMouseArgs(point, GetButtons(e), ModifierKeysHelper.GetCurrentMouseModifier(), delta, true);
            }

            private void OnMouseDown(object sender, MouseButtonEventArgs e)
            {
                Dispatch(Receivers, ToArgs(e, 0), (r, args) => r.OnModifierMouseDown(args));
            }

            private void OnMouseMove(object sender, MouseEventArgs e)
            {
                Dispatch(Receivers, ToArgs(e, 0), (r, args) => r.OnModifierMouseMove(args));
            }

            private void OnMouseUp(object sender, MouseButtonEventArgs e)
            {
                Dispatch(Receivers, ToArgs(e, 0), (r, args) => r.OnModifierMouseUp(args));
            }

            private void OnMouseWheel(object sender, MouseWheelEventArgs e)
            {
                Dispatch(Receivers, ToArgs(e, e.Delta), (r, args) => r.OnModifierMouseWheel(args));
            }

            private void OnMouseLeave(object sender, MouseEventArgs e)
            {
                Dispatch(Receivers, ToArgs(e, 0), (r, args) => r.OnMasterMouseLeave(args));
            }

            /// <summary>
            /// Touch frames are reported for the whole application: only the points over the
            /// element are handed on, grouped by what they did.
            /// </summary>
            private void OnTouchFrameReported(object sender, TouchFrameEventArgs e)
            {
                // Only a UIElement has a RenderSize to test against, so other publishers get no
                // touch input.
                var element = _element as UIElement;
                if (element == null)
                {
                    return;
                }

                // The bounds start at 0,0, so points are tested in element coordinates: with a
                // RenderSize of 200 by 100, a point at 250,50 is dropped.
                var bounds = new Rect(element.RenderSize);
                var points = _manager._touchPositionProvider.GetPosition(_element, e).Where(p => bounds.Contains(p.Position)).ToList();
                var receivers = Receivers.Where(r => r.CanReceiveMouseEvents()).OfType<IReceiveTouchEvents>().ToList();
                // Nothing is sent when no point falls on the element or no eligible receiver also
                // implements IReceiveTouchEvents.
                if (points.Count == 0 || receivers.Count == 0)
                {
                    return;
                }

                // Within one frame, downs are sent before moves and moves before ups.
                Send(receivers, points, TouchAction.Down, (r, args) => r.OnModifierTouchDown(args));
                Send(receivers, points, TouchAction.Move, (r, args) => r.OnModifierTouchMove(args));
                Send(receivers, points, TouchAction.Up, (r, args) => r.OnModifierTouchUp(args));
            }

            private static void Send(List<IReceiveTouchEvents> receivers, List<TouchPoint> points, TouchAction action, Action<IReceiveTouchEvents, TouchManipulationEventArgs> send)
            {
                // Each action gets its own args holding only its points, shared by all receivers;
                // an action with no points sends nothing.
                var ofAction = points.Where(p => p.Action == action).ToList();
                if (ofAction.Count == 0)
                {
                    return;
                }

                var args = new TouchManipulationEventArgs(ofAction);
                receivers.ForEach(r => send(r, args));
            }
        }
    }
}
