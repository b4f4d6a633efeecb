/// <summary>
/// Whether a run of values holds NaNs and boundary values (the extremes of the value type).
/// </summary>
internal struct RangeFlags
{
    public RangeFlags(bool containsNaN, bool containsBoundaryValues)
    {
        ContainsNaN = containsNaN;
        ContainsBoundaryValues = containsBoundaryValues;
    }

    public bool ContainsNaN { get; private set; }

    public bool ContainsBoundaryValues { get; private set; }
}

/// <summary>
/// Scans a run of values for the flags the data distribution calculators keep.
/// </summary>
internal static class ValueScanner
{
    public static RangeFlags ScanFlags<T>(T[] values, int startIndex, int count)
    {
        var ops = ArrayOpsRegistry.FindOps<T>();
        ArgumentGuard.NotNull(ops, string.Format("Values of type {0} can't be scanned", typeof(T)));
        return new RangeFlags(ops.ContainsNaN(values, startIndex, count), ops.ContainsBoundaryValues(values, startIndex, count));
    }

    /// <summary>
    /// The sort check an index data provider runs on the values it is given.
    /// </summary>
    public static SortedArrayValidator<T> GetIndexHelper<T>() where T : System.IComparable
    {
        return new SortedArrayValidator<T>();
    }
}
