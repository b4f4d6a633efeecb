/// <summary>
/// Base of the canvases that pass their calls on to the bitmap they wrap: the size, depth,
/// offset and addressing of the wrapped bitmap are its own.
/// </summary>
internal abstract class BitmapProxy<T> where T : IBitmap
{
    /// <summary>
    /// The wrapped bitmap.
    /// </summary>
    protected T vdw;

    protected BitmapProxy(T target)
    {
        vdw = target;
    }

    public virtual int Width
    {
        get { return vdw.Width; }
    }

    public virtual int Height
    {
        get { return vdw.Height; }
    }

    public int Depth
    {
        get { return vdw.Depth; }
    }

    public Vector2 Offset
    {
        get { return vdw.Offset; }
        set { vdw.Offset = value; }
    }

    public BoundingRect GetBounds()
    {
        return vdw.GetBounds();
    }

    public int GetRowOffset(int row)
    {
        return vdw.GetRowOffset(row);
    }

    public int GetPixelOffset(int x, int y)
    {
        return vdw.GetPixelOffset(x, y);
    }

    public CanvasBase CreateEditor()
    {
        return vdw.CreateEditor();
    }

    public void BumpRevision()
    {
        vdw.BumpRevision();
    }
}
