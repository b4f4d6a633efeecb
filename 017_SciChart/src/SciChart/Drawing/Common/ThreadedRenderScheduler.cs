using SciChart.Core.Framework;
using SciChart.Core.Utility;
using System;
using System.Timers;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Defines an object that wraps an Action and executes it on the UI-Thread
    /// periodically at a maximum rate which is set when the object is created. Idempotent and threadsafe.
    /// </summary>
    [Obsolete("ThreadedRenderScheduler is no longer used. Please use SharedRenderTimer instead.")]
    public class ThreadedRenderScheduler : IRenderScheduler
    {
        private readonly IDispatcherFacade _dispatcher;
        private readonly Action _renderOperation;
        private Timer _renderThread;
        private readonly object _sync = new object();
        private volatile bool _isInFrame = false;

        /// <summary>
        /// Creates a new instance of the <see cref="ThreadedRenderScheduler"/>
        /// </summary>
        /// <param name="maxFrameRate">An optional limit to the maxFrameRate. If not set <see cref="ThreadedRenderScheduler"/> will use 60 frames per second</param>
        /// <param name="dispatcher">The dispatcher facade to invoke the render operation on</param>
        /// <param name="renderOperation">A delegate to an action to run after the specified time span has elapsed</param>
        public ThreadedRenderScheduler(double? maxFrameRate, IDispatcherFacade dispatcher, Action renderOperation)
        {
            _dispatcher = dispatcher;

            _renderOperation = renderOperation;
            // The rate is clamped to 0..100, and 0 makes the divisor zero. With the default of 60,
            // the interval is about 16.7 ms.
            var interval = 1000 / MathUtil.Clamp(maxFrameRate ?? 60, 0, 100);

            _renderThread = new Timer { Interval = interval };
            _renderThread.Start();

            // The handler is attached after Start, so a tick that arrives before it is attached is
            // missed.
            _renderThread.Elapsed += OnTimerElapsed;
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // A lock-free early exit for the common busy case. The check is repeated under the
            // lock, so two timer threads cannot both start a frame.
            if (_isInFrame)
            {
                return;
            }

            lock (_sync)
            {
                if (_isInFrame)
                {
                    return;
                }

                _isInFrame = true;
                // Invoke blocks this timer thread until the render finishes, with _sync held.
                _dispatcher.Invoke(RenderCallWrapper);
            }
        }

        /// <summary>
        /// A disposable pattern dispose method to free un-used resources
        /// </summary>
        public void Dispose()
        {
            // A second Dispose does nothing because the timer field has been set to null.
            if (_renderThread != null)
            {
                _renderThread.Stop();
                _renderThread.Elapsed -= OnTimerElapsed;
                _renderThread = null;
            }
        }

        private void RenderCallWrapper()
        {
            try
            {
                _renderOperation();
            }
            finally
            {
                _isInFrame = false;
            }
        }
    }
}
