/// <summary>
/// A mutable pair of an integer width and height; both are zero by default.
/// </summary>
internal struct CodeEntry2
{
    public int Width;

    public int Height;
}
