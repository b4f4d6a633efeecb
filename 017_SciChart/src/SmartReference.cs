using System;

/// <summary>
/// A reference that is strong unless created weak. Target is null once a weak target has been
/// collected.
/// </summary>
internal sealed class SmartReference<T> where T : class
{
    private readonly WeakReference _weak;
    private readonly T _strong;

    public SmartReference(T target) : this(target, false)
    {
    }

    public SmartReference(T target, bool isWeak)
    {
        if (isWeak)
        {
            _weak = new WeakReference(target);
        }
        else
        {
            _strong = target;
        }
    }

    public T Target
    {
        get { return _strong ?? (T)_weak?.Target; }
    }

    public bool IsAlive
    {
        get { return Target != null; }
    }
}
