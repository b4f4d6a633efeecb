/// <summary>
/// A mutable pair of an integer row and column; both are zero when unset.
/// </summary>
internal struct CodeEntry
{
    public int Row;

    public int Column;
}
