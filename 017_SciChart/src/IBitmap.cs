/// <summary>
/// Width, Height and Depth have no setters. Of these members, only Source can be changed.
/// </summary>
internal interface IBitmap
{
    Vector2 Source { get; set; }

    int Width { get; }

    int Height { get; }

    int Depth { get; }

    BoundingRect GetRegion();

    int ReadIndex(int index);

    int ReadRange(int start, int count);

    CanvasBase GetHeader();

    void Flush();
}
