/*
 * Turns XYZ scatter data into the arrays a 3D series draws, and maps hit-test results back to
 * data. GetPoints3DData converts each point's X, Y and Z values to float coordinates through the
 * render pass's axis calculators. It also picks a main color and a marker color per point from the
 * point's metadata, the series stroke or the point marker fills. HitTest reads the entity and
 * vertex id under a screen point. Vertex ids start at 1, so every lookup subtracts one to index
 * the point arrays. GetXyzDataValue caches the point series that ToSeriesInfo later reads X, Y and
 * Z from.
 */
using System;
using System.Linq;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Charting3D.Primitives;
using Vector3 = SciChart.Charting3D.Vector3;

namespace SciChart.Charting3D.RenderableSeries
{
    public class BaseXyzSceneEntityHelper<TRenderableSeries> : ISceneEntityHelper<TRenderableSeries, Point3DXyzData>
        where TRenderableSeries : BaseRenderableSeries3D
    {
        /// <summary>
        /// Set only by GetXyzDataValue; ToSeriesInfo reads data values from it and skips them while
        /// it is null.
        /// </summary>
        private IPointSeries3D _lastPointSeries;

        /// <summary>
        /// Buffers kept between calls so GetPoints3DData can reuse them; they are handed out by
        /// reference inside Point3DXyzData.
        /// </summary>
        protected float[] _lastXCoords;
        protected float[] _lastYCoords;
        protected float[] _lastZCoords;
        protected uint[] _lastColors;
        protected uint[] _lastPointMarkerColors;
        protected float[] _lastScales;
        
        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, System.Collections.Generic.List<VertexId> vertexIds)
        {
            var dataSeriesXyzIndex = dataSeries as IXyzDataSeries3D;
            // Hit vertex ids start at 1, so id 5 selects data index 4; a null list is passed on as
            // null.
            dataSeriesXyzIndex?.PerformSelection(isSelected, vertexIds?.Select(x => (int) (x.Id - 1)).ToList());
        }

        public System.Nullable<System.Windows.Media.Media3D.Vector3D> GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            _lastPointSeries = lastPointSeries;
            System.Nullable<System.Windows.Media.Media3D.Vector3D> result = null;
            var xyzPointSeries = (IXyzPointSeries3D) lastPointSeries;
            if (xyzPointSeries != null)
            {
                // Vertex id 0 means no vertex and gives index -1, which the range check rejects,
                // so the result stays null.
                var index = (int)hitTestInfo.VertexId - 1;
                if (index >= 0 && index < xyzPointSeries.Count)
                {
                    var xt = xyzPointSeries.XValues[index];
                    var yt = xyzPointSeries.YValues[index];
                    var zt = xyzPointSeries.ZValues[index];

                    result = new System.Windows.Media.Media3D.Vector3D(xt, yt, zt);
                }
            }
            return result;
        }
        
        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            var pointData = (IXyzPointSeries3D)lastPointSeries;

            var index = (int)hitTestInfo.VertexId - 1;

            // Returns null when the series has no metadata or the index falls outside it, e.g.
            // vertex id 0 or a metadata array shorter than the point count.
            if (pointData.WValues == null || index < 0 || index >= pointData.WValues.Length)
            {
                return null;
            }

            return pointData.WValues[index];
        }

        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            // required double X, Y, Z[] for GPU buffers
            var dataSeriesXyzIndex = rSeries3D.DataSeries as IXyzDataSeries3D;
            // Fails with a message naming the series type when its data series is not an XYZ
            // series.
            dataSeriesXyzIndex.AssertNotNull($"{rSeries3D.GetType()} expects a DataSeries of type IXyzDataSeries3D. Please ensure the correct data type has been set and bound.");
            return dataSeriesXyzIndex.ToPointSeries<IXyzPointSeries3D>();
        }
        
        public virtual void GetPoints3DData(TRenderableSeries renderableSeries, IPointSeries3D pointSeries, Primitives.IRenderPassInfo3D rpi, out Point3DXyzData data)
        {
            var points = (IXyzPointSeries3D) pointSeries;
            var count = points.Count;
            // A coordinate buffer is reallocated only when its length differs from the point
            // count, so a series whose size does not change reuses the same arrays.
            _lastXCoords = _lastXCoords ?.Length != count ? new float[count] : _lastXCoords;
            _lastYCoords = _lastYCoords ?.Length != count ? new float[count] : _lastYCoords;
            _lastZCoords = _lastZCoords ?.Length != count ? new float[count] : _lastZCoords;
            bool wValuesExist = points.WValues!=null && points.WValues.Length > 0;
            _lastColors = _lastColors ?.Length != (wValuesExist ? count : 0) || _lastColors ?.Length != count ? new uint[count] : _lastColors;
            _lastPointMarkerColors = _lastPointMarkerColors?.Length != 0 || _lastPointMarkerColors?.Length != count ? new uint[count] : _lastPointMarkerColors;
            // Scales are allocated only when the points carry metadata; without metadata Scales is
            // null.
            _lastScales = _lastScales?.Length != (wValuesExist ? count : 0) ? (wValuesExist ? new float[count] : null) : _lastScales;

            uint rsColor = renderableSeries.Stroke.ToArgb();
            // Null when the series has no point marker; marker colors then fall back to the stroke
            // color.
            uint? pmColor = renderableSeries.PointMarker?.Fill.ToArgb();
            uint? pmSelectedColor = renderableSeries.PointMarker?.SelectedFill.ToArgb();

            // Each call writes only slot i of each buffer, so iterations can run in parallel
            // without locking.
            Action<int> updatePoint = i =>
            {
                _lastXCoords[i] = (float)rpi.XCalc.GetCoordinate(points.XValues[i]);
                _lastYCoords[i] = (float)rpi.YCalc.GetCoordinate(points.YValues[i]);
                _lastZCoords[i] = (float) rpi.ZCalc.GetCoordinate(points.ZValues[i]);

                // don't look for pointValues if renderableSeries doesn't have them (legacy point marker support)
                if (wValuesExist)
                {
                    if (i < points.WValues.Length && points.WValues[i] != null)
                    {
                        // A point whose metadata has no vertex color gets 0; a selected point
                        // takes the marker's selected fill, or 0 when there is no marker.
                        _lastColors[i] = points.WValues[i].VertexColor?.ToArgb() ?? 0;
                        _lastScales[i] = points.WValues[i].PointScale;
                        _lastPointMarkerColors[i] = points.WValues[i].IsSelected 
                            ? (pmSelectedColor ?? 0) 
                            : (points.WValues[i].VertexColor?.ToArgb() ?? 0);
                    }
                    else
                    {
                        // Null metadata entries use the series stroke and the marker fill, the
                        // same as a series with no metadata.
                        _lastColors[i] = rsColor;
                        _lastPointMarkerColors[i] = pmColor ?? rsColor;
                    }
                }
                else
                {
                    _lastColors[i] = rsColor;
                    _lastPointMarkerColors[i] = pmColor ?? rsColor;
                }
            };

            // The parent surface's setting decides whether points are converted across threads or
            // in order; each index gets the same values either way.
            if (renderableSeries.GetParentSurface().EnableMultiThreadedRendering)
            {
                System.Threading.Tasks.Parallel.For(0, points.Count, updatePoint);
            }
            else
            {
                for (int i = 0; i < points.Count; i++)
                {
                    updatePoint(i);
                }
            }

            // Dimensions holds a single entry, the point count, because XYZ data is a flat list of
            // points.
            data = new Point3DXyzData
            {
                Dimensions = new int[]
                {
                    points.Count
                },
                XCoords = _lastXCoords,
                YCoords = _lastYCoords,
                ZCoords = _lastZCoords,
                MainColors = _lastColors,
                PointsColors = _lastPointMarkerColors,
                Scales = _lastScales
            };
        }

        public HitTestInfo3D HitTest(System.Windows.Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            HitTestInfo3D result = HitTestInfo3D.Empty;
            if (baseSceneEntity != null)
            {
                baseSceneEntity.GetSelectionId(screenPoint, out uint resultId, out uint vertexId);

                // A hit counts only for this entity with a non-zero vertex id; anything else
                // returns HitTestInfo3D.Empty.
                if (resultId == baseSceneEntity.EntityId && vertexId > 0)
                {
                    result = default(HitTestInfo3D);
                    result.IsHit = true;
                    result.VertexId = vertexId;
                    result.EntityId = resultId;
                }
            }

            return result;
        }
        
        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, uint entityId, Func<HitTestInfo3D, System.Windows.Media.Media3D.Vector3D> getVertexAt, Func<System.Windows.Media.Media3D.Vector3D, Vector3> getVertexCoords, Func<HitTestInfo3D, IPointMetadata3D> getMetadataAt)
        {
            var seriesInfo = new BaseXyzSeriesInfo3D(renderableSeries, entityId, hitTestInfo);
            if (hitTestInfo.IsHit)
            {
                seriesInfo.VertexId = hitTestInfo.VertexId;
                seriesInfo.HitVertex = getVertexAt(hitTestInfo);
                seriesInfo.HitVertexCoords = getVertexCoords(seriesInfo.HitVertex);
                seriesInfo.PointMetadata = getMetadataAt(hitTestInfo);

                // X, Y and Z come from the series cached by GetXyzDataValue, not from the
                // renderable series passed in; if none was cached, they stay unset.
                var points = (IXyzPointSeries3D) _lastPointSeries;
                if (points != null)
                {
                    var index = (int)hitTestInfo.VertexId - 1;
                    if (index >= 0 && index < points.Count)
                    {
                        var iPointData = _lastPointSeries;
                        seriesInfo.XValue = iPointData.GetXValue(index, 0);
                        seriesInfo.YValue = iPointData.GetYValue(index, 0);
                        seriesInfo.ZValue = iPointData.GetZValue(index, 0);
                    }
                }
            }

            return seriesInfo;
        }

    }
}
