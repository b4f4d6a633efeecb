/*
 * Gives mouse positions relative to the event source, and limits mouse-move notifications to one
 * per rendered frame. MouseMoveSubscription forwards a move, then ignores later moves until the
 * next CompositionTarget.Rendering event clears the pending flag. Dispose detaches from the source
 * and drops all MouseMoved subscribers.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using SciChart.Core.Utility.Mouse;

internal class MousePositionProvider : IMousePositionProvider
{
    public Point GetPosition(IPublishMouseEvents source, MouseEventArgs e)
    {
        return e.GetPosition(source as UIElement);
    }
}

internal class MouseMoveSubscription : IDisposable
{
    private bool _isMouseMoveActionPending;

    private readonly IPublishMouseEvents _source;

    internal MouseMoveSubscription(IPublishMouseEvents receiver)
    {
        _source = receiver;
        receiver.MouseMove += ReceiverOnMouseMove;
    }

    public void Dispose()
    {
        _source.MouseMove -= ReceiverOnMouseMove;
        MouseMoved = null;
    }

    private void ReceiverOnMouseMove(object sender, MouseEventArgs e)
    {
        // Moves arriving before the next frame renders are dropped, not queued.
        if (_isMouseMoveActionPending)
        {
            return;
        }

        RaiseMouseMoved(e);
        _isMouseMoveActionPending = true;
        CompositionTarget.Rendering += OnRendering;
    }

    private void OnRendering(object sender, EventArgs eventArgs)
    {
        _isMouseMoveActionPending = false;
        // Unhooks itself so the static Rendering event does not keep this subscription alive or
        // run on every frame.
        CompositionTarget.Rendering -= OnRendering;
    }

    internal event MouseEventHandler MouseMoved;

    internal void RaiseMouseMoved(MouseEventArgs e)
    {
        var handler = MouseMoved;
        if (handler != null)
        {
            handler(_source, e);
        }
    }
}
