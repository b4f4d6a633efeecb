namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// The Interop Resampler mode
    /// </summary>
    public enum ExtremeResamplerAccelerationMode
    {
        /// <summary>
        /// Automatically select the best extreme resampler based on hardware capabilities. This is the default
        /// </summary>
        Auto,

        /// <summary>
        /// Disable hardware acceleration, disables AVX extreme resamplers
        /// </summary>
        None,

        /// <summary>
        /// Force Avx extreme resampler (AVX 2)
        /// </summary>
        Avx,
    }
}
