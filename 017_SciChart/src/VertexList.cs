/// <summary>
/// Vertices gathered for one native batch call; ItemsArray is the backing array, read up to
/// Count.
/// </summary>
internal class VertexList<T> : DynamicList<T>
{
    public VertexList()
    {
    }

    /// <summary>
    /// Reserves room for capacity vertices and starts empty.
    /// </summary>
    public VertexList(int capacity)
    {
        AllocateCapacity(capacity);
    }

    public T[] ItemsArray
    {
        get { return Items; }
    }
}
