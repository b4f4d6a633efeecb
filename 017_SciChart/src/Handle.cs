/// <summary>
/// Names an item held by a <see cref="PriorityHeap{T}"/> or an <see cref="ItemList{T}"/>: a heap
/// slot when nonnegative, a list position as -(index+1) when negative.
/// </summary>
internal struct Handle
{
    public int Index;
}
