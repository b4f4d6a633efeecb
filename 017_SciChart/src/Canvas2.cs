/// <summary>
/// SetCursor's value defaults to 0. ReadNext returns its point through out parameters, along with an
/// element kind.
/// </summary>
internal interface Canvas2
{
    void SetCursor(int value = 0);

    Iteration.ElementKind ReadNext(out double x, out double y);
}
