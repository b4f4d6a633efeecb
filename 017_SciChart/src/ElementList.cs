/// <summary>
/// Clamp adjusts x and y in place through ref.
/// </summary>
internal interface ElementList
{
    void Clamp(ref double x, ref double y);
}
