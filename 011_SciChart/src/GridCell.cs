/// <summary>
/// Holds a pair of integers, First and Second, as plain mutable fields.
/// </summary>
internal struct GridCell
{
    public int First;
    public int Second;
}
