/// <summary>
/// A gamma function mapping a coverage in 0..1 to a coverage in 0..1.
/// </summary>
internal interface Snapshot
{
    double GetGamma(double x);
}
