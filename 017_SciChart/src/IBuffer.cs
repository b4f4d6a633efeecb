/// <summary>
/// A growable array read by index; Items is the backing array, which may be longer than the
/// stored count.
/// </summary>
internal interface IBuffer<T>
{
    T this[int index] { get; }

    T[] Items { get; }
}
