/// <summary>
/// Base of the canvases that pass their calls on to the bitmap they wrap: the size, depth,
/// offset and addressing of the wrapped bitmap are its own.
/// </summary>
internal abstract class BitmapProxy<T> where T : IBitmap
{
    /// <summary>
    /// The wrapped bitmap.
    /// </summary>
    protected T wrapped;

    protected BitmapProxy(T target)
    {
        wrapped = target;
    }

    public virtual int Width
    {
        get { return wrapped.Width; }
    }

    public virtual int Height
    {
        get { return wrapped.Height; }
    }

    public int Depth
    {
        get { return wrapped.Depth; }
    }

    public Vector2 Offset
    {
        get { return wrapped.Offset; }
        set { wrapped.Offset = value; }
    }

    public BoundingRect GetBounds()
    {
        return wrapped.GetBounds();
    }

    public int GetRowOffset(int row)
    {
        return wrapped.GetRowOffset(row);
    }

    public int GetPixelOffset(int x, int y)
    {
        return wrapped.GetPixelOffset(x, y);
    }

    public CanvasBase CreateEditor()
    {
        return wrapped.CreateEditor();
    }

    public void BumpRevision()
    {
        wrapped.BumpRevision();
    }
}
