using System;

/// <summary>
/// Holds a resource that may be disposable, and disposes it with itself.
/// </summary>
internal sealed class SmartDisposable<T> : IDisposable
{
    public SmartDisposable(T inner)
    {
        Inner = inner;
    }

    public T Inner { get; private set; }

    public void Dispose()
    {
        (Inner as IDisposable)?.Dispose();
        Inner = default(T);
    }
}
