/// <summary>
/// Reports width, height, depth and level, attaches a Snapshot, binds Canvas2 objects and tests a
/// Brush2 for a match.
/// </summary>
internal interface IRenderSession
{
    int GetWidth();

    int GetHeight();

    int GetDepth();

    int GetLevel();

    void Attach(Snapshot snapshot);

    bool Matches(Brush2 brush);

    void Detach();

    void Bind(Canvas2 canvas);

    void BindWithIndex(Canvas2 canvas, int index);

    bool IsActive();
}
