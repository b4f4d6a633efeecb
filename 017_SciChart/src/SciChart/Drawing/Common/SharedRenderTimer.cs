using SciChart.Core.Framework;
using SciChart.Core.Utility;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Defines an object that is used to invoke non-render scene updates that
    /// happen on a background thread.
    /// </summary>
    public class SharedRenderTimer : IRenderScheduler
    {
        /// <summary>
        /// The timer, the dispatcher and the subscriber list are static, so all instances share one
        /// timer and one frame rate.
        /// </summary>
        private static readonly System.Timers.Timer _timer;
        private static IDispatcherFacade _dispatcher;
        private static double _maxFrameRate = 60;
        private static volatile bool _sceneDrawing;

        private static readonly List<Action> _subscribers;
        private Action _draw;

        static SharedRenderTimer()
        {
            // At the default 60 fps, Ceiling(1000 / 60) gives a 17 ms interval.
            _timer = new System.Timers.Timer(Math.Ceiling(1000 / _maxFrameRate));
            _timer.Elapsed += OnTimerElapsed;
            _timer.Start();
            _subscribers = new List<Action>();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SharedRenderTimer"/>
        /// </summary>
        /// <param name="maxFrameRate">An optional limit to the maxFrameRate.</param>
        /// <param name="dispatcher">The dispatcher facade to invoke callbacks on</param>
        /// <param name="drawCallback">A delegate to an action to run after the app demands a draw</param>
        public SharedRenderTimer(double? maxFrameRate, IDispatcherFacade dispatcher, Action drawCallback)
        {
            // Each new instance replaces the shared dispatcher, so the most recently created
            // instance decides where every callback runs.
            _dispatcher = dispatcher;

            _draw = drawCallback;
            // A null callback is never added, so Dispose has nothing to remove for it.
            lock (_subscribers)
            {
                if (drawCallback != null)
                {
                    _subscribers.Add(drawCallback);
                }
            }

            SetMaxFrameRate(maxFrameRate);
        }

        /// <summary>
        /// Sets the max FrameRate for all SciCharts
        /// </summary>
        /// <param name="maxFrameRate">An optional limit to the maxFrameRate.</param>
        public static void SetMaxFrameRate(double? maxFrameRate)
        {
            // The rate is clamped to 1..100. A null rate keeps the current rate but still
            // reapplies the interval.
            if (maxFrameRate != null) { var val = MathUtil.Clamp(maxFrameRate.Value, 1, 100); System.Threading.Interlocked.Exchange(ref _maxFrameRate, val); }
            if (_dispatcher == null) _timer.Interval = Math.Ceiling(1000 / _maxFrameRate);
            else TryToInvoke(() => _timer.Interval = Math.Ceiling(1000 / _maxFrameRate));
        }

        private static void OnTimerElapsed(object o, ElapsedEventArgs e)
        {
            // This skips a tick that arrives while the previous one is still drawing, because
            // System.Timers.Timer can raise Elapsed on several threads at once.
            if (_sceneDrawing) return;

            _sceneDrawing = true;

            try
            {
                TryToInvoke(() =>
                {
                    lock (_subscribers)
                    {
                        // The callbacks run under the lock, so a Dispose called from inside a callback
                        // on another thread waits until the whole pass is done.
                        _subscribers.ForEach(action => action());
                    }
                });
            }
            finally
            {
                _sceneDrawing = false;
            }
        }

        private static void TryToInvoke(Action callback)
        {
            try
            {
                // A TaskCanceledException from Invoke, for example during dispatcher shutdown, is
                // swallowed so the timer thread keeps running.
                _dispatcher.Invoke(callback);
            }
            catch (TaskCanceledException)
            {
                // If no one is around to listen here, who cares right?	
            }
        }

        /// <summary>
        /// A disposable pattern dispose method to free un-used resources
        /// </summary>
        public void Dispose()
        {
            // Only this instance's callback is removed. The static timer keeps running for the
            // other charts.
            lock (_subscribers)
            {
                if (_draw != null)
                {
                    _subscribers.Remove(_draw);
                }
            }

            _draw = null;
        }

        internal Timer FrameTimer
        {
            get { return _timer; }
        }

        internal List<Action> DrawCallbacks
        {
            get { return _subscribers; }
        }
    }
}
