/// <summary>
/// Mutable integer point with public X and Y fields.
/// </summary>
internal struct Point2
{
    public int X;
    public int Y;
}
