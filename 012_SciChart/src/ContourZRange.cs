/// <summary>
/// Plain holder for a Z range's bounds and its two step sizes.
/// </summary>
internal class ContourZRange
{
    public double ZMin { get; set; }

    public double ZMax { get; set; }

    public double ZStepSize { get; set; }

    public double MaxZStep { get; set; }
}
