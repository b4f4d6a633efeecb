using System;
using System.Windows.Threading;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Provides a factory method to create a <see cref="IRenderScheduler"/>.
    /// </summary>
    public class DefaultRenderTimerFactory : IRenderTimerFactory
    {
        /// <summary>
        /// Creates a render timer for the specified Dispatcher instance
        /// </summary>
        /// <param name="dispatcher">A <see cref="Dispatcher"/> instance used by the shared render timer</param>
        /// <returns>An instance of <see cref="IRenderScheduler"/></returns>
        public IRenderScheduler CreateRenderTimer(Dispatcher dispatcher, double? maxFrameRate, Action onRenderTimeElapsed)
        {
            // The global flag is read on every call, so changing it affects only timers created
            // afterwards.
            if (RenderSurfaceBase.UseThreadedRenderTimer)
            {
                // Only the shared timer uses the dispatcher. The other branch ignores it.
                var dispatcherAdapter = new DispatcherAdapter(dispatcher);
                return new SharedRenderTimer(maxFrameRate, dispatcherAdapter, onRenderTimeElapsed);
            }

            return new RenderTimer(maxFrameRate, onRenderTimeElapsed);
        }
    }
}
