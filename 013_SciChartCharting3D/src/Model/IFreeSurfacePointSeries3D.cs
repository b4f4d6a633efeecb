/*
 * Point-series form of a free surface on a U by V grid; it maps parameters or grid indices to X, Y
 * and Z doubles and exposes an offset for each axis.
 */
namespace SciChart.Charting3D.Model
{
    using System.Windows;
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Primitives;

    public interface IFreeSurfacePointSeries3D : IPointSeries3D
    {
        int UCount { get; }

        int VCount { get; }

        double OffsetXAsDouble { get; }

        double OffsetYAsDouble { get; }

        double OffsetZAsDouble { get; }

        double GetU(int index);

        double GetV(int index);

        /// <summary>
        /// This method takes u and v as doubles, while GetValueWithOffsetAsDouble below takes
        /// integer grid indices.
        /// </summary>
        void GetValueAsDouble(double u, double v, out double xAsDouble, out double yAsDouble, out double zAsDouble);

        void GetValueWithOffsetAsDouble(int uIndex, int vIndex, out double xAsDouble, out double yAsDouble, out double zAsDouble);
    }
}
