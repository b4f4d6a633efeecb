using System;
using SciChart.Drawing.Common;

/// <summary>
/// The callback runs on a timer tick only after Suspend has flagged a pending render, and at most
/// once per flag.
/// </summary>
internal class RenderCallbackScheduler
{
    private Action _renderCallback;
    private RenderTimer _renderTimer;
    private volatile bool _isRenderPending;

    public void ScheduleRender(Action renderCallback)
    {
        DisposeTimer();
        _renderCallback = renderCallback;
        CreateTimer();
        // Ticks immediately so a render already flagged runs without waiting a frame.
        OnRenderTimerTick();
    }

    public void CancelRender()
    {
        DisposeTimer();
        _renderCallback = null;
    }

    public void Suspend()
    {
        _isRenderPending = true;
    }

    private void CreateTimer()
    {
        _renderTimer = new RenderTimer(default(double?), OnRenderTimerTick);
    }

    private void DisposeTimer()
    {
        if (_renderTimer != null)
        {
            _renderTimer.Dispose();
            _renderTimer = null;
        }
    }

    private void OnRenderTimerTick()
    {
        if (_isRenderPending)
        {
            // The flag clears before the callback runs, so a Suspend made while it runs flags
            // another render, and a failing render is not retried every frame.
            _isRenderPending = false;
            _renderCallback?.Invoke();
        }
    }
}
