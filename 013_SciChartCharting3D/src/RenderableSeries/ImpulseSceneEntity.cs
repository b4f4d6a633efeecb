/*
 * Connects an impulse (stem) 3D series to its native scene entity. CreateNativeMeshes sends the
 * stem thickness, the marker size and colours, the marker mesh, the coordinate and colour arrays
 * and a point count. UpdateNativeEntity later refreshes only the opacity and the stem thickness.
 * Both methods read the PointMarker and StrokeThickness settings of the series.
 */
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.Primitives;
using SciChart.Core;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using System.Windows;

namespace SciChart.Charting3D.RenderableSeries
{
    public class ImpulseSceneEntity : BaseRenderableSeriesSceneEntity3D<ImpulseRenderableSeries3D, Point3DXyzData, BRATETORImpulseSceneEntity>
    {
        public ImpulseSceneEntity(ImpulseRenderableSeries3D renderableSeries) : base(renderableSeries, new BRATETORImpulseSceneEntity())
        {
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
            var pointsMarker = _renderableSeries.PointMarker;
            if (pointsMarker != null)
            {
                // The marker's opacity overwrites the series opacity. Without a marker, the
                // opacity is left as it was.
                _renderableSeries.Opacity = pointsMarker.Opacity;
                _nativeEntity.SetOpacity((float)pointsMarker.Opacity);
            }

            _nativeEntity.SetColumnSize(_renderableSeries.StrokeThickness);
        }

        /// <summary>
        /// Without a PointMarker only the stems are drawn, in the series stroke colour.
        /// </summary>
        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, Point3DXyzData data)
        {
            // The stem thickness is set here and again in UpdateNativeEntity, so both passes use
            // the current StrokeThickness.
            _nativeEntity.SetColumnSize(_renderableSeries.StrokeThickness);
            var pointMarker = _renderableSeries.PointMarker;
            if (pointMarker != null)
            {
                _nativeEntity.SetPointSize(pointMarker.Size);
                _nativeEntity.SetPointColor(pointMarker.Fill.ToArgb());
                // With a marker, the stems take the marker's fill colour instead of the series
                // Stroke.
                _nativeEntity.SetColumnColor(pointMarker.Fill.ToArgb());
                _nativeEntity.SetPointMarkerMesh(pointMarker.PointsMesh);
            }
            else
            {
                // A point size of zero draws the stems without marker heads.
                _nativeEntity.SetPointSize(0f);
                _nativeEntity.SetColumnColor(_renderableSeries.Stroke.ToArgb());
            }

            int nPoints;
            // For a 2D grid the count is the product of its sizes: dimensions 3 and 4 give 12
            // points. Otherwise the count is the first dimension.
            if (data.Dimensions.Length == 2)
            {
                nPoints = data.Dimensions[0] * data.Dimensions[1];
            }
            else
            {
                nPoints = data.Dimensions[0];
            }

            // The impulse helper in this document fills MainColors with a stroke colour for each
            // point.
            _nativeEntity.UpdateMeshes(
                data.XCoords,
                data.YCoords,
                data.ZCoords,
                data.PointsColors,
                data.Scales,
                data.MainColors,
                nPoints);
        }
    }
}
