/// <summary>
/// Takes BeginPath calls, and points tagged with an Iteration.ElementKind through AddSegment.
/// </summary>
internal interface IPathTarget
{
    void BeginPath();

    void AddSegment(double x, double y, Iteration.ElementKind kind);
}
