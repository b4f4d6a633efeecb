class PlaceholderSampler : IEffect
{
    const int c_iENT2 = 255;

    public PlaceholderSampler(ReaderBase r_refSrc, IPathSink r_xxff, SourceBinding r_fFilter)
        : base(r_refSrc, r_xxff, r_fFilter) {}
}
