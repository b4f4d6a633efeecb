/*
 * Holds a typed weak reference to an object, so the object can be reached without being kept
 * alive.
 */
using System;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;

internal class WeakHolder<T> where T : class
{
    private readonly WeakReference _objectReference;

    internal WeakHolder(T value)
        : this(value, false)
    {
    }

    /// <summary>
    /// With trackResurrection true, the target stays reachable through this holder after
    /// finalization until it is actually collected.
    /// </summary>
    internal WeakHolder(T value, bool trackResurrection)
    {
        if (value == null)
        {
            throw new ArgumentNullException("Attempting to reference freed memory in WeakProperty: {0}");
        }
        _objectReference = new WeakReference(value, trackResurrection);
    }

    internal T Value
    {
        // Yields null once the target is collected, so the result needs a null check even after
        // IsAlive returned true.
        get { return (T)this._objectReference.Target; }
        set { this._objectReference.Target = value; }
    }

    internal bool IsAlive
    {
        get { return this._objectReference.IsAlive; }
    }
}
