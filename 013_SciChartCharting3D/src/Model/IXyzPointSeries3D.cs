/*
 * Render-ready form of an XYZ series: Count points whose coordinates are read as doubles, with
 * their metadata held in an array.
 */
namespace SciChart.Charting3D.Model
{
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Data.Model;

    public interface IXyzPointSeries3D : IPointSeries3D
    {
        int Count { get; }

        IDoubleList XValues { get; }

        IDoubleList YValues { get; }

        IDoubleList ZValues { get; }

        IPointMetadata3D[] WValues { get; }
    }
}
