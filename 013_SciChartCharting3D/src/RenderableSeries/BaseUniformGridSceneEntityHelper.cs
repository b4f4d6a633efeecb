/*
 * Maps uniform-grid surface data to vertex lists and hit-test results. ToPointSeries checks that
 * the renderable series holds an IUniformGridDataSeries3D and converts it. GetDataValues and
 * GetXyzDataValue then read that point series, taking Y from Values indexed [z, x] and X and Z
 * from GetX and GetZ. HitTest asks the scene entity for heightmap indices under a screen point,
 * and ToSeriesInfo turns a hit into a SurfaceMeshSeriesInfo3D through the supplied vertex lookups;
 * selection does nothing.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media.Media3D;

    using SciChart.Charting3D.Engine;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Model.ChartData;
    using SciChart.Charting3D.Primitives;

    /// <summary>
    /// Defines the implementation of a SceneEntity for a <see cref="BaseUniformGridDataSeries3D"/>
    /// </summary>
    public class BaseUniformGridSceneEntityHelper : ISceneEntityHelper
    {
        /// <summary>
        /// Performs the select.
        /// </summary>
        /// <param name="dataSeries">The pSeries.</param>
        /// <param name="isSelected">The is selected.</param>
        /// <param name="vertexIds">The vertices to select.</param>
        public void PerformSelection(IDataSeries3D dataSeries, bool isSelected, List<VertexId> vertexIds)
        {
        }

        /// <inheritdoc />
        public Vector3D? GetXyzDataValue(HitTestInfo3D hitTestInfo, IPointSeries3D lastPointSeries)
        {
            // The cast throws InvalidCastException if the point series is not a uniform-grid
            // series.
            IUniformGridPointSeries3D info3D = (IUniformGridPointSeries3D)lastPointSeries;

            HeightMapIndex ijIndices = hitTestInfo.IjIndices;
            int xIndex = ijIndices.XIndex;
            HeightMapIndex ijIndices1 = hitTestInfo.IjIndices;
            int zIndex = ijIndices1.ZIndex;
            Vector3D? nullable = new Vector3D?();
            // Returns null unless 0 <= xIndex < CountX and 0 <= zIndex < CountZ; with CountX 10,
            // an xIndex of 10 gives null.
            if (xIndex >= 0 && xIndex < info3D.CountX && zIndex >= 0)
            {
                if (zIndex < info3D.CountZ)
                {
                    double z = info3D.GetZ(zIndex);
                    // Values is indexed z first, then x, so each z row holds one value per x.
                    double position = info3D.Values[zIndex, xIndex];
                    double x = info3D.GetX(xIndex);
                    nullable = new Vector3D(x, position, z);
                }
            }
            return nullable;
        }

        /// <inheritdoc />
        /// <exception cref="InvalidOperationException">Thrown when an invalid DataSeries type is used</exception>
        public IPointSeries3D ToPointSeries(BaseRenderableSeries3D rSeries3D)
        {
            var dataSeries = rSeries3D.DataSeries as IUniformGridDataSeries3D;
            // The as-cast yields null for any other data series type, and CheckNotNull then throws
            // with a message naming the renderable series type.
            SciChartInternalGuard.CheckNotNull(dataSeries, string.Format("{0} expects a DataSeries of type IUniformGridDataSeries3D. Please ensure the correct data type has been set and bound.", rSeries3D.GetType()));
            return dataSeries.ToPointSeries<IUniformGridPointSeries3D>();
        }

        /// <inheritdoc />
        public List<Vector3D> GetDataValues(IPointSeries3D pointSeries, out List<PointMetadata3D> vertexData)
        {
            IUniformGridPointSeries3D info3D = (IUniformGridPointSeries3D)pointSeries;

            List<Vector3D> vector3DList = new List<Vector3D>();
            // vertexData is always null, so callers get no per-point metadata for surface grids.
            vertexData = null;
            int zIndex = 0;
            int num = 0;
            // Emits points in z-major order, each z row listing every x, so list index is
            // z*CountX+x; with CountX 3 and CountZ 2, item 4 is x 1, z 1.
            while (zIndex < info3D.CountZ)
            {
                int xIndex = 0;
                while (xIndex < info3D.CountX)
                {
                    double z = info3D.GetZ(zIndex);
                    double position = info3D.Values[zIndex, xIndex];
                    double x = info3D.GetX(xIndex);
                    vector3DList.Add(new Vector3D(x, position, z));
                    xIndex++;
                    num++;
                }
                zIndex++;
            }
            return vector3DList;
        }

        /// <inheritdoc />
        public HitTestInfo3D HitTest(Point screenPoint, IBaseSceneEntity baseSceneEntity)
        {
            HeightMapIndex? heightmapIndices = baseSceneEntity.GetHeightmapIndices(screenPoint);
            // IsHit is true only when the entity returned indices; on a miss IjIndices holds the
            // default HeightMapIndex.
            bool flag = heightmapIndices.HasValue;
            HitTestInfo3D hitTestInfo3D = new HitTestInfo3D()
            {
                IsHit = flag,
                IjIndices = heightmapIndices.GetValueOrDefault()
            };
            return hitTestInfo3D;
        }

        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo, IRenderableSeries3D renderableSeries, System.Func<HitTestInfo3D, Vector3> getVertexAt, System.Func<Vector3, Vector3> getVertexCoordsAt)
        {
            SurfaceMeshSeriesInfo3D surfaceMeshSeriesInfo3D = new SurfaceMeshSeriesInfo3D(renderableSeries, hitTestInfo);
            // Z, X and the hit vertex are filled only for hits, and getVertexCoordsAt receives the
            // vertex from getVertexAt, so the two calls must run in this order.
            if (hitTestInfo.IsHit)
            {
                var heightmapIndices = hitTestInfo.IjIndices;
                surfaceMeshSeriesInfo3D.Z = heightmapIndices.ZIndex;
                surfaceMeshSeriesInfo3D.X = hitTestInfo.IjIndices.XIndex;
                surfaceMeshSeriesInfo3D.HitVertex = getVertexAt.Invoke(hitTestInfo);
                surfaceMeshSeriesInfo3D.HitVertexCoords = getVertexCoordsAt.Invoke(surfaceMeshSeriesInfo3D.HitVertex);
            }
            return surfaceMeshSeriesInfo3D;
        }
    }
}
