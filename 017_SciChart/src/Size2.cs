/// <summary>
/// Mutable value type holding integer Width and Height fields.
/// </summary>
internal struct Size2
{
    public int Width;
    public int Height;
}
