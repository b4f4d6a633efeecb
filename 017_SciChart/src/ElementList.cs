/// <summary>
/// TransformPoint adjusts x and y in place through ref.
/// </summary>
internal interface ElementList
{
    void TransformPoint(ref double x, ref double y);
}
