using System;
using System.Reflection;
using Xunit;

/// <summary>
/// Timer ticks that run the render callback once per flagged render.
/// </summary>
public class RenderCallbackSchedulerTests
{
    [Fact]
    public void ARenderFlaggedWhileTheCallbackRunsRunsOnTheNextTick()
    {
        // The timer needs WPF's composition target, so the ticks are driven directly.
        var scheduler = new RenderCallbackScheduler();
        var renders = 0;
        Action render = () => { if (++renders == 1) scheduler.Suspend(); };
        typeof(RenderCallbackScheduler).GetField("_renderCallback", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scheduler, render);
        var tick = typeof(RenderCallbackScheduler).GetMethod("OnRenderTimerTick", BindingFlags.Instance | BindingFlags.NonPublic);

        scheduler.Suspend();
        tick.Invoke(scheduler, null);
        tick.Invoke(scheduler, null);
        tick.Invoke(scheduler, null);

        Assert.Equal(2, renders);
    }
}
