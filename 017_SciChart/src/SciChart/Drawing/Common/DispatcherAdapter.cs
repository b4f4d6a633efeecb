/*
 * Runs actions on a WPF Dispatcher's thread. Invoke and BeginInvokeIfRequired run the action at
 * once when the caller is already on that thread. Otherwise Invoke waits for the dispatched
 * action, and BeginInvokeIfRequired queues it at the given priority.
 */
using System;
using System.Windows.Threading;
using SciChart.Core.Framework;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// IDispatcherFacade over a WPF Dispatcher; a call made on the dispatcher's thread runs at
    /// once.
    /// </summary>
    internal sealed class DispatcherAdapter : IDispatcherFacade
    {
        private readonly Dispatcher _dispatcher;

        public DispatcherAdapter(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void Invoke(Action action)
        {
            if (_dispatcher.CheckAccess())
            {
                action();
                return;
            }

            _dispatcher.Invoke(action);
        }

        public void BeginInvoke(Action action, DispatchPriority priority)
        {
            // The cast maps by number, so each DispatchPriority value becomes the
            // DispatcherPriority with the same numeric value.
            _dispatcher.BeginInvoke((DispatcherPriority)priority, action);
        }

        public void BeginInvokeIfRequired(Action action, DispatchPriority priority)
        {
            if (_dispatcher.CheckAccess())
            {
                // Runs synchronously here, so its effects are visible before the call returns,
                // unlike the queued path below.
                action();
                return;
            }

            BeginInvoke(action, priority);
        }
    }
}
