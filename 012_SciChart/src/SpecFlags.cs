/// <summary>
/// Linear or logarithmic; no member is zero, so the default value matches neither.
/// </summary>
internal enum SpecFlags
{
    Linear = 1,
    Logarithmic = 2,
}
