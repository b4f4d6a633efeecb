/*
 * Runs actions on the thread of a WPF Dispatcher, or directly on the calling thread when the
 * instance keeps no dispatcher. The constructor reads a static flag set by SetDispatchSuppressed.
 * Instances built while the flag is set keep no dispatcher and run every action inline. Once the
 * dispatcher has begun shutting down, calls are dropped, and OperationCanceledException from the
 * dispatcher is swallowed.
 */
using System;
using System.Windows.Threading;
using SciChart.Core.Framework;

internal class DispatcherFacade : IDispatcherFacade
{
    private readonly Dispatcher _dispatcher;

    private static bool _uiThreadGenerator;

    public DispatcherFacade(Dispatcher dispatcher)
    {
        if (!_uiThreadGenerator && dispatcher != null)
        {
            _dispatcher = dispatcher;
        }
    }

    public void Invoke(Action action)
    {
        // On the dispatcher's own thread the action runs at once instead of going through a
        // blocking Invoke.
        if (_dispatcher != null && !_dispatcher.CheckAccess())
        {
            if (_dispatcher.HasShutdownStarted)
            {
                return;
            }

            try
            {
                _dispatcher.Invoke(action);
            }
            catch (OperationCanceledException)
            {
            }
        }
        else
        {
            action();
        }
    }

    public void BeginInvoke(Action action, DispatchPriority priority)
    {
        // Unlike BeginInvokeIfRequired, this queues the action even when called from the
        // dispatcher's own thread.
        if (_dispatcher != null)
        {
            if (_dispatcher.HasShutdownStarted)
            {
                return;
            }

            try
            {
                // The cast passes the numeric value of DispatchPriority straight through as a
                // DispatcherPriority.
                _dispatcher.BeginInvoke((DispatcherPriority)priority, action);
            }
            catch (OperationCanceledException)
            {
            }
        }
        else
        {
            action();
        }
    }

    public void BeginInvokeIfRequired(Action action, DispatchPriority priority)
    {
        if (_dispatcher != null && !_dispatcher.CheckAccess())
        {
            if (_dispatcher.HasShutdownStarted)
            {
                return;
            }

            BeginInvoke(action, priority);
        }
        else
        {
            action();
        }
    }

    public static void SetDispatchSuppressed(bool uiThreadGenerator = true)
    {
        _uiThreadGenerator = uiThreadGenerator;
    }

    public static bool IsDispatchSuppressed()
    {
        return _uiThreadGenerator;
    }
}
