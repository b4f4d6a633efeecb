/*
 * Enumerations choosing the resampling algorithm and describing the input data's layout.
 */
namespace SciChart.Core.Cpp.Interop
{
    public enum ResamplingMode
    {
        None = 0,
        MinMax = 1,
        Min = 2,
        Max = 3,
        Mid = 4,
        MinOrMax = 5,
        /// <summary>
        /// Auto has the same value as MinMax, so the two are indistinguishable at runtime.
        /// </summary>
        Auto = 1,
    }

    public enum ResamplingData
    {
        LinearData = 0,
        CategoryData = 1,
        UnevenlySpacedData = 2,
        UnsortedData = 3,
    }
}
