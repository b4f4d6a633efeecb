/*
 * Builds an IRenderScheduler on a Dispatcher with an optional maximum frame rate and a callback.
 */
using System;
using System.Windows.Threading;

namespace SciChart.Drawing.Common
{
    public interface IRenderTimerFactory
    {
        IRenderScheduler CreateRenderTimer(Dispatcher dispatcher, double? maxFrameRate, Action onRenderTimeElapsed);
    }
}
