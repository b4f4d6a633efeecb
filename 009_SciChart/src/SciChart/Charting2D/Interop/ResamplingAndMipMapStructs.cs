/*
 * Two int-backed enums, one for the shape of the input data and one for the resampling mode.
 */
namespace SciChart.Charting2D.Interop
{
    public enum ResamplingData : int
    {
        LinearData = 0,
        CategoryData = 1,
        UnevenlySpacedData = 2,
        UnsortedData = 3,
    }

    public enum ResamplingMode : int
    {
        /// <summary>
        /// Auto has the same value as MinMax, 1, so the two compare equal and cannot be told apart
        /// at run time.
        /// </summary>
        Auto = ResamplingMode.MinMax, // Default

        None = 0,

        MinMax = 1,
        Min = 2,
        Max = 3,
        Mid = 4, 
        MinOrMax = 5,
    }
}
