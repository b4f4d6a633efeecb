namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// How a resampler reduces the points of each bucket. None to MinOrMax take the values of the
    /// engine's two copies of this enumeration; Auto lets the factory choose from the data.
    /// </summary>
    public enum ResamplingMode
    {
        None = 0,
        MinMax = 1,
        Min = 2,
        Max = 3,
        Mid = 4,
        MinOrMax = 5,
        /// <summary>
        /// MinMax over buckets of equal X width, for sorted data that is not evenly spaced.
        /// </summary>
        MinMaxWithUnevenSpacing = 6,
        Auto = 7,
    }
}
