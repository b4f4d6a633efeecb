/// <summary>
/// Width, Height and Depth have no setters. Of these members, only Offset can be changed.
/// </summary>
internal interface IBitmap
{
    Vector2 Offset { get; set; }

    int Width { get; }

    int Height { get; }

    int Depth { get; }

    BoundingRect GetBounds();

    int GetRowOffset(int row);

    int GetPixelOffset(int x, int y);

    CanvasBase CreateEditor();

    void BumpRevision();
}
