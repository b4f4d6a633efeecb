/// <summary>
/// Builds on IEffect with a null filter and overrides no sampling method.
/// </summary>
class NullSourceSampler : IEffect
{
    const int c_iBits = 8;
    const int c_iENT = 256;
    const int c_iENT2 = 255;

    public NullSourceSampler(ReaderBase r_refSrc, IPathSink r_interpolator) 
        : base(r_refSrc, r_interpolator, null){}
}
