/// <summary>
/// Holds the values 0, 1 and 2, then skips 3 so that Usage4 is 4.
/// </summary>
internal enum ResourceUsage
{
    Usage0,
    Usage1,
    Usage2,
    Usage4 = 4
}
