/// <summary>
/// Exposes a read-only PenOptions value through its Options property.
/// </summary>
internal interface IPenStateSource
{
    PenOptions Options { get; }
}
