/*
 * Prepares column data for scattered XYZ series. GetPoints3DData lets the base helper build the
 * coordinates, then writes one ARGB color per point, passing the point's W value as metadata when
 * one exists. GetDataPointWidth measures the pair of x/z positions that WindowsExtensions picks
 * after scaling by the width fractions, and uses that length as the column width. A single point
 * falls back to a fraction of the axis size.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    public class ColumnXyzSceneEntityHelper : BaseXyzSceneEntityHelper<ColumnRenderableSeries3D>, IColumnSceneEntityHelper
    {
        public override void GetPoints3DData(ColumnRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out Point3DXyzData data)
        {
            // Colors are written into the MainColors array that the base call produced, one entry
            // per point index.
            base.GetPoints3DData(renderableSeries, pointSeries, rpi, out data);

            var points = (IXyzPointSeries3D) pointSeries;

            // A palette provider of another type counts as none.
            var paletteProvider = renderableSeries.PaletteProvider as IFillPaletteProvider3D;
            for (int i = 0; i < points.Count; i++)
            {
                // A point gets metadata only when the W array exists and reaches index i;
                // otherwise it gets null.
                var metadata = points.WValues != null && i < points.WValues.Length ? points.WValues[i] : null;
                data.MainColors[i] = ColumnSceneEntity
                    .GetVertexColor(i, renderableSeries, paletteProvider, metadata)
                    .ToArgb();
            }
        }

        public float GetDataPointWidth(
            Point3DXyzData data, 
            SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCalc, double xWidthFraction, 
            SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> zCalc, double zWidthFraction, 
            int gridStride)
        {
            var width = 0.0;

            AssertWidthFraction(xWidthFraction);
            AssertWidthFraction(zWidthFraction);

            // With two or more points, the width comes from a pair of scaled positions; a single
            // point has nothing to measure against.
            if (data.XCoords.Length > 1)
            {
                // Scaling before measuring folds both fractions into the distance. For example,
                // points (0, 0) and (10, 0) with an x fraction of 0.5 end up 5 apart.
                var xzscreenPoints = GetXzCoordinatesFracted(data, xWidthFraction, zWidthFraction);

                var xzPos = WindowsExtensions.GetXzInformationByMinDistance(xzscreenPoints);

                {
                    var p1 = new Point(xzPos.XPoint1.X, xzPos.XPoint1.Y);
                    var p2 = new Point(xzPos.XPoint2.X, xzPos.XPoint2.Y);

                    // The width is the length of the segment between the two points returned in
                    // XPoint1 and XPoint2.
                    width = new WindowsExtensions.XyzLine(p1, p2).Length;
                }

            }
            else
                width = Math.Min(xCalc.Size * xWidthFraction, zCalc.Size * zWidthFraction);

            return (float) width;
        }

        private static void AssertWidthFraction(double widthFraction)
        {
            if (widthFraction < 0 || widthFraction > 1.0)
                throw new ArgumentException(string.Format("{0} should be between 0.0 and 1.0 inclusive", "WidthFraction"), "WidthFraction");
        }

        /// <summary>
        /// Builds one Point per coordinate, with the scaled x in Point.X and the scaled z in
        /// Point.Y.
        /// </summary>
        private List<Point> GetXzCoordinatesFracted(Point3DXyzData data, double xWidthFraction, double zWidthFraction)
        {
            var coordinates = new List<Point>();

            for (int i = 0; i < data.XCoords.Length; i++)
            {
                var x = data.XCoords[i];
                var z = data.ZCoords[i];

                coordinates.Add(new Point(x * xWidthFraction, z * zWidthFraction));
            }

            return coordinates;
        }
    }
}
