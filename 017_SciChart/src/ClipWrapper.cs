/// <summary>
/// A path read through a transform: every point of the source path comes out transformed.
/// </summary>
internal sealed class ClipWrapper : Canvas2
{
    private readonly Canvas2 source;
    private readonly ElementList transform;

    public ClipWrapper(Canvas2 source, ElementList transform)
    {
        this.source = source;
        this.transform = transform;
    }

    public void SetCursor(int value = 0)
    {
        source.SetCursor(value);
    }

    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        Iteration.ElementKind kind = source.ReadNext(out x, out y);
        if (Iteration.IsStandardKind(kind))
        {
            transform.TransformPoint(ref x, ref y);
        }

        return kind;
    }
}
