/*
 * Internal contract that exposes X and Z offsets for a series as arrays of doubles.
 */
namespace SciChart.Charting3D.Model
{
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    internal interface INonUniformDataSeries3D
    {
        double[] XOffsets { get; }

        double[] ZOffsets { get; }
    }
}
