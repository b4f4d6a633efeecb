using System;

namespace SciChart.Core.Framework
{
    /// <summary>
    /// Priorities of a dispatched action. The values equal those of
    /// System.Windows.Threading.DispatcherPriority, to which they are cast.
    /// </summary>
    public enum DispatchPriority
    {
        Input = 5,
        Render = 7,
        Normal = 9,
    }

    public interface IDispatcherFacade
    {
        void Invoke(Action action);

        void BeginInvoke(Action action, DispatchPriority priority);

        void BeginInvokeIfRequired(Action action, DispatchPriority priority);
    }
}
