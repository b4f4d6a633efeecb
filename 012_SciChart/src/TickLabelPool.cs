/*
 * Hands out and takes back tick labels of one concrete type T as the base DefaultTickLabel type,
 * and reports the pool's counts through IPoolStatistics.
 */
using System;
using SciChart.Core;
using SciChart.Charting.Visuals.Axes.LabelProviders;

internal class TickLabelPool<T> : ObjectPool<T>, IPoolStatistics where T : DefaultTickLabel, new()
{
    public DefaultTickLabel Acquire()
    {
        return Get();
    }

    public DefaultTickLabel Acquire(Func<DefaultTickLabel, DefaultTickLabel> initializer)
    {
        return Get(t => (T) initializer(t));
    }

    /// <summary>
    /// Casts back to T, so a label of any other DefaultTickLabel subclass throws
    /// InvalidCastException.
    /// </summary>
    public void Release(DefaultTickLabel obj)
    {
        Put((T) obj);
    }

    int IPoolStatistics.Count2 => Count;

    int IPoolStatistics.AvailableCount => AvailableCount;

    bool IPoolStatistics.IsEmpty2 => IsEmpty;
}
