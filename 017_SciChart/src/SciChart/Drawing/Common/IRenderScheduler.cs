using System;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// A source of render ticks; disposing it stops the ticks.
    /// </summary>
    public interface IRenderScheduler : IDisposable
    {
    }
}
