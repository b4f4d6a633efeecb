/// <summary>
/// Forwards source, interpolator and filter to IEffect, overriding no sampling.
/// </summary>
class PlaceholderSampler : IEffect
{
    const int c_iENT2 = 255;

    public PlaceholderSampler(ReaderBase r_refSrc, IPathSink r_interpolator, SourceBinding r_fFilter)
        : base(r_refSrc, r_interpolator, r_fFilter) {}
}
