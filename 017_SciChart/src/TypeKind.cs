/// <summary>
/// Five ordered levels from Lowest (0) to Highest (4).
/// </summary>
internal enum TypeKind
{
    Lowest,
    Low,
    Normal,
    High,
    Highest,
}
