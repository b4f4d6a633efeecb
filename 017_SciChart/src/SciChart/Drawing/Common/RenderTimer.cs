using SciChart.Core.Utility;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Defines an object that wraps an Action and executes it on the UI-Thread
    /// periodically at a maximum rate which is set when the object is created. Idempotent and threadsafe.
    /// </summary>
    public class RenderTimer : IRenderScheduler
    {
        private Action _renderOperation;
        private CompositionSyncedDelegate _invalidateDelegate;
        private readonly object _sync = new object();

        private DispatcherTimer _renderThread;
        private volatile bool _isInFrame = false;
        private volatile bool _disposed = false;

        /// <summary>
        /// Creates a new instance of the <see cref="RenderTimer"/>
        /// </summary>
        /// <param name="maxFrameRate">An optional limit to the maxFrameRate. If not set <see cref="RenderTimer"/> will use vsync to limit the framerate</param>
        /// <param name="renderOperation">A delegate to an action to run after the specified time span has elapsed</param>
        public RenderTimer(double? maxFrameRate, Action renderOperation)
        {
            // Stores a reference to the delegate/ action.
            _renderOperation = renderOperation;
            // With a frame rate, a DispatcherTimer drives frames; without one, every WPF
            // composition frame does. The rate is clamped to 1..100, so 60 gives an interval of
            // about 16.7 ms and 500 gives 10 ms.
            if (maxFrameRate != null)
            {
                // Creates a new DispatcherTimer
                _renderThread = new DispatcherTimer
                {
                    // Assigns the interval before the Tick event is fired
                    Interval = TimeSpan.FromMilliseconds(1000 / MathUtil.Clamp(maxFrameRate.Value, 1, 100))
                };

                // Attaches the event handler for the timer's Tick event
                _renderThread.Tick += OnTimerElapsed;
                // Starts the timer
                _renderThread.Start();
            }
            else
            {
                // Removing the handler first keeps it from ever being attached twice.
                CompositionTarget.Rendering -= OnRenderThreadTick;
                CompositionTarget.Rendering += OnRenderThreadTick;
            }
        }

        /// <summary>
        /// The finalizer uses the same Cleanup as Dispose, so a timer that is never disposed still
        /// unhooks itself once it is collected.
        /// </summary>
        ~RenderTimer()
        {
            Cleanup();
        }

        /// <summary>
        /// Called by <see cref="DispatcherTimer"/> when the time elapses. Schedules
        /// a call to the inner <see cref="Action"/> in sync with composition, if not already called.
        /// </summary>
        private void OnTimerElapsed(object sender = null, EventArgs e = null)
        {
            // This drops ticks while a frame is scheduled or running. The flag is cleared only in
            // RenderCallWrapper's finally block.
            if (_isInFrame)
            {
                return;
            }

            _isInFrame = true;

            // The frame flag is set before this check, so after disposal it stays set and blocks
            // later ticks.
            if (_disposed)
            {
                return;
            }

            // Only one composition-synced call is pending at a time. The older one is cleared
            // before a new one is created.
            _invalidateDelegate?.Clear();
            _invalidateDelegate = CompositionSyncedDelegate.Create(RenderCallWrapper);
        }

        private void OnRenderThreadTick(object o, EventArgs e)
        {
            if (_isInFrame) return;
            _isInFrame = true;

            RenderCallWrapper();
        }

        private void RenderCallWrapper()
        {
            try
            {
                // The delegate is copied to a local first, because Cleanup can null the field
                // between the null check and the call.
                var localRenderOperation = _renderOperation;

                if (localRenderOperation != null)
                {
                    localRenderOperation();
                }
            }
            finally
            {
                _isInFrame = false;
            }
        }

        /// <summary>
        /// The lock and the _disposed check let Dispose and the finalizer both call this, with only
        /// the first call doing any work.
        /// </summary>
        private void Cleanup()
        {
            lock (_sync)
            {
                if (_disposed)
                {
                    return;
                }

                if (_renderThread != null)
                {
                    // Removes the event handler for the timer's Tick event
                    _renderThread.Tick -= OnTimerElapsed;
                    _renderThread.Stop();
                    _renderThread = null;
                }
                else
                {
                    // With no DispatcherTimer, the instance was hooked to
                    // CompositionTarget.Rendering instead, so that handler is the one to detach.
                    CompositionTarget.Rendering -= OnRenderThreadTick;
                }

                _invalidateDelegate?.Clear();
                _invalidateDelegate = null;

                _renderOperation = null;

                _disposed = true;
            }
        }

        /// <summary>
        /// A disposable pattern dispose method to free un-used resources
        /// </summary>
        public void Dispose()
        {
            Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
