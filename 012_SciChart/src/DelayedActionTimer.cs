/*
 * Runs one action once after a delay on the dispatcher thread. Scheduling again replaces the
 * pending action and restarts the delay, and each tick stops the timer before it invokes the
 * action.
 */
using System;
using System.Windows.Threading;

internal class DelayedActionTimer
{
    readonly DispatcherTimer _drawTimer = new DispatcherTimer();
    private bool _isRunning;
    private EventHandler _timerEv;

    public double IntervalMilliseconds
    {
        get => _drawTimer.Interval.TotalMilliseconds;
        set
        {
            _drawTimer.Interval = TimeSpan.FromMilliseconds(value);

            // if the timer is currently running, restart it so that the new interval takes effect
            if (_isRunning)
            {
                StartTimer();
            }
        }
    }

    public void ScheduleAction(Action action)
    {
        // Unsubscribe from any previous tick
        if (_timerEv != null)
        {
            _drawTimer.Tick -= _timerEv;
        }

        // Stopping before the action means a ScheduleAction call made from inside the action
        // restarts the timer and is not cancelled.
        _timerEv = (sender, eventArgs) =>
        {
            StopTimer();
            action();
        };

        _drawTimer.Tick += _timerEv;

        StartTimer();
    }

    public void StartTimer()
    {
        // Stop followed by Start resets the elapsed time, so the full interval counts from this
        // call.
        _drawTimer.Stop();
        _drawTimer.Start();
        _isRunning = true;
    }

    public void StopTimer()
    {
        _drawTimer.Stop();
        _isRunning = false;
    }
}
