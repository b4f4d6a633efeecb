/*
 * Scene-entity helper for column series that also works out a column width from point data, X and
 * Z coordinate calculators with their width fractions, and a grid stride.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Windows;
    using System.Windows.Media.Media3D;

    public interface IColumnSceneEntityHelper : ISceneEntityHelper<ColumnRenderableSeries3D, Point3DXyzData>
    {
        float GetDataPointWidth(Point3DXyzData data,
          SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCalc,
           double xWidthFraction,
          SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> zCalc,
           double zWidthFraction, int gridStride);
    }
}
