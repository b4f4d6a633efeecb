/// <summary>
/// A point list that can be cleared and counted, takes Vector2 appends, and is read by index.
/// </summary>
internal interface IPathEditor
{
    void Clear();

    int GetPointCount();

    void AppendItem(Vector2 point);

    Vector2 this[int index] { get; }
}
