/*
 * Three operation kinds; FullResample is 0, the default value.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    public enum ResamplingOperation
    {
        FullResample,
        PartialResample,
        NoOperation,
    }
}
