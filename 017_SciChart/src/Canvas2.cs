/// <summary>
/// Probe's value defaults to 0. Resolve returns its point through out parameters, along with an
/// element kind.
/// </summary>
internal interface Canvas2
{
    void Probe(int value = 0);

    Iteration.ElementKind Resolve(out double x, out double y);
}
