/// <summary>
/// Mutable value type with three public int fields, X, Y and Z.
/// </summary>
internal struct IntVector3
{
    public int X;
    public int Y;
    public int Z;
}
