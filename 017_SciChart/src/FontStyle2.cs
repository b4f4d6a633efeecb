/// <summary>
/// A three-way choice: ignore, include or exclude.
/// </summary>
internal enum FontStyle2
{
    Ignore,
    Include,
    Exclude,
}
