/*
 * Turns a column series' settings and its prepared XYZ point data into instanced column drawing on
 * a native scene entity. CreateNativeMeshes sets the instance size, the mesh, the Y zero line and
 * the base color, then uploads the coordinate, scale and color arrays. UpdateNativeEntity only
 * refreshes opacity from the point marker. GetVertexColor settles one point's color from the
 * series fill, its metadata, its selection state and a palette provider.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.Windows.Media;

    using SciChart.Core.Extensions;
    using Extensions;
    using Interop;
    using Model;
    using PointMarkers;
    using Primitives;

    public class ColumnSceneEntity : BaseRenderableSeriesSceneEntity3D<ColumnRenderableSeries3D, Point3DXyzData, BRATETORColumnsSceneEntity>
    {
        public ColumnSceneEntity(ColumnRenderableSeries3D renderableSeries) : base(renderableSeries, new BRATETORColumnsSceneEntity(false))
        {
            Helper = new ColumnXyzSceneEntityHelper();
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
            BasePointMarker3D marker = _renderableSeries.PointMarker;
            if (marker != null)
            {
                // The marker's opacity is copied onto the series as well as onto the native
                // entity. Without a marker nothing changes here.
                _renderableSeries.Opacity = marker.Opacity;
                _nativeEntity.SetOpacity((float)marker.Opacity);
            }
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, Point3DXyzData data)
        {
            // The smaller of the shared width and the per-axis width is used, so DataPointWidth
            // 0.5 with DataPointWidthX 0.8 gives 0.5.
            double columnWidth = Math.Min(_renderableSeries.DataPointWidth, _renderableSeries.DataPointWidthX);
            double columnHeight = Math.Min(_renderableSeries.DataPointWidth, _renderableSeries.DataPointWidthZ);
            ColumnSpacingMode spacingMode = _renderableSeries.ColumnSpacingMode;
            float instanceSize;
            switch (spacingMode)
            {
                case ColumnSpacingMode.MaxNonOverlapping:
                    // The helper chosen for the attached series derives the size from the data,
                    // both axis calculators and the two widths.
                    instanceSize = ((IColumnSceneEntityHelper) Helper).GetDataPointWidth(data, rpi.XCalc, columnWidth, rpi.ZCalc, columnHeight, data.Dimensions[0]);
                    break;
                case ColumnSpacingMode.FixedSize:
                    instanceSize = (float) _renderableSeries.CoulmnFixedSize;
                    break;
                default:
                    // Any value outside the two handled modes throws.
                    throw new ArgumentOutOfRangeException();
            }
            _nativeEntity.SetInstanceSize(instanceSize);
            // Without a ColumnShape there is no MeshPointMarker3D, and the columns use the cube mesh.
            _nativeEntity.SetInstanceMesh(_renderableSeries.MeshPointMarker3D?.PointsMesh ?? AssetManager.GetMesh(SciChartMeshTemplate.Cube));
            if (_renderableSeries.ZeroLineY.IsNaN())
            {
                _nativeEntity.SetYZeroLine(0f);
            }
            else
            {
                var zeroY = rpi.YCalc.GetCoordinate(_renderableSeries.ZeroLineY);
                _nativeEntity.SetYZeroLine((float)zeroY);
            }

            if (_renderableSeries.PointMarker != null)
            {
                _nativeEntity.SetOpacity((float)_renderableSeries.PointMarker.Opacity);
                // A point marker's fill takes the place of the series Fill as the base color.
                _nativeEntity.SetColor(_renderableSeries.PointMarker.Fill.ToArgb());
            }
            else
            {
                _nativeEntity.SetColor(_renderableSeries.Fill.ToArgb());
            }

            // Grid data holds Dimensions[0] * Dimensions[1] points, so a 10 by 20 grid uploads
            // 200, while other data uses Dimensions[0] alone.
            int count = data.Dimensions.Length == 2 ? data.Dimensions[0] * data.Dimensions[1] : data.Dimensions[0];

            _nativeEntity.UpdateMeshes(data.XCoords, data.YCoords, data.ZCoords, data.Scales, data.MainColors, count);
        }

        internal static Color GetVertexColor(int index, ColumnRenderableSeries3D renderableSeries, IFillPaletteProvider3D paletteProvider, IPointMetadata3D pointMetadata3D)
        {
            var vertexColor = renderableSeries.Fill;
            if (pointMetadata3D != null)
            {
                var isSelected = pointMetadata3D.IsSelected;
                // Precedence, lowest first: series Fill, then the metadata VertexColor when it is
                // not null, then SelectedDataPointFill for a selected point regardless of
                // VertexColor, then any non-null palette provider override on top.
                vertexColor = isSelected ? renderableSeries.SelectedDataPointFill : pointMetadata3D.VertexColor ?? vertexColor;
            }

            if (paletteProvider != null)
            {
                vertexColor = paletteProvider.OverrideFillColor(renderableSeries, index, pointMetadata3D) ?? vertexColor;
            }
            return vertexColor;
        }
    }
}
