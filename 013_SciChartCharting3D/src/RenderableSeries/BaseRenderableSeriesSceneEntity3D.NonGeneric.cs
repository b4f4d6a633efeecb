using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;
using Rectangle = System.Windows.Shapes.Rectangle;
using Point = System.Windows.Point;
using SciChart.Charting.Numerics.CoordinateCalculators;
using System.Windows.Media.Media3D;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.Extensions;
using SciChart.Core.Framework;
using SciChart.Charting.Extensions;
using SciChart.Charting.Utility;
using SciChart.Drawing;
using SciChart.Drawing.Extensions;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Base class for all SceneEntities representing a RenderableSeries
    /// </summary>
    public abstract class BaseRenderableSeriesSceneEntity3D : BaseSceneEntity
    {
        /// <summary>
        /// The RenderableSeries which this scene entity presents
        /// </summary>
        protected readonly BaseRenderableSeries3D _renderableSeries;

        /// <summary>
        /// Constructs the SceneEntity and passes the <see cref="RenderableSeries"/> reference. This is required for 
        /// raycast <see cref="HitTest"/> functions and for data- <see cref="PerformSelection"/>
        /// </summary>
        /// <param name="renderableSeries"></param>
        protected BaseRenderableSeriesSceneEntity3D(BaseRenderableSeries3D renderableSeries)
           : base()
        {
            _renderableSeries = renderableSeries;
        }

        /// <summary>
        /// Called by <see cref="RenderableSeriesHitTestExtensions.HitTest"/> to get the raycast cursor position and last index
        /// </summary>
        public Vector3 GetVertexAt(HitTestInfo3D hitTestInfo)
        {
            // Returns Vector3.Zero when no render pass has stored a point series yet or any of the
            // three calculators is missing, so callers cannot tell "no hit" from a hit at the
            // origin.
            Vector3 result = Vector3.Zero;

            if (_last != null && _xCalc != null && _yCalc != null)
            {
                if (_zCalc != null)
                {
                    // The helper resolves the hit against the point series kept from the last
                    // UpdateScene, not the live DataSeries, so the result matches what was drawn.
                    var point = SceneEntityHelper.GetXyzDataValue(hitTestInfo, _last);
                    if (point != null)
                    {
                        var x = (float)point.Value.X;
                        var y = (float)point.Value.Y;
                        var z = (float)point.Value.Z;

                        result = new Vector3(x, y, z);
                    }
                }
            }
                
            return result;
        }

        /// <summary>
        /// Returns null until UpdateScene has stored a point series.
        /// </summary>
        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo)
        {
            if (_last != null)
            {
                return SceneEntityHelper.GetMetadata(hitTestInfo, _last);
            }

            return null;
        }

        /// <summary>
        /// Converts a data-space vertex into world coordinates centred on the origin in X and Z; Y
        /// is not shifted.
        /// </summary>
        public Vector3 GetVertexCoords(Vector3 vertex)
        {
            var result = Vector3.Zero;

            if (vertex != null)
            {
                if (_last != null && _xCalc != null && _yCalc != null && _zCalc != null)
                {
                    // World space runs from -half to +half on X and Z. For example, with
                    // WorldDimensions.X = 200 and an X coordinate of 150, the world X is 150 - 100
                    // = 50.
                    var halfSizeX = _renderableSeries.GetParentSurface().WorldDimensions.X * 0.5f;
                    var halfSizeZ = _renderableSeries.GetParentSurface().WorldDimensions.Z * 0.5f;

                    var x = (float)_xCalc.GetCoordinate(vertex.X) - halfSizeX;
                    var y = (float)_yCalc.GetCoordinate(vertex.Y);
                    var z = (float)_zCalc.GetCoordinate(vertex.Z) - halfSizeZ;
 
                    result = new Vector3(x, y, z);
                }
            }

            return result;
        }

        /// <summary>
        /// Performs data-selection on the underlying <see cref="IRenderableSeries.DataSeries"/> by setting HitTestInfo.IsSelected = false for all points
        /// and setting isSelected = true for the indexes passed to this method
        /// </summary>
        /// <param name="isSelected"></param>
        /// <param name="vertexIds"></param>
        public override void PerformSelection(bool isSelected, List<VertexId> vertexIds)
        {
            // Every point's selection state is reset first, and then the given vertices are set to
            // isSelected, so this call replaces any earlier selection.
            SceneEntityHelper.PerformSelection(_renderableSeries.DataSeries, isSelected, vertexIds);
        }

        public void ChangeHelper(ISceneEntityHelper sceneEntityHelper)
        {
            // Replacing the helper changes how point series, hit-tests and metadata are produced
            // from the next UpdateScene onwards.
            this.SceneEntityHelper = sceneEntityHelper;
        }

        public override void UpdateScene(IRenderPassInfo3D e)
        {
            // With no DataSeries the stored point series and world size stay as they were, so
            // hit-tests keep working against the last drawn data.
            if (_renderableSeries.DataSeries == null) return;
            Debug.AssertNotNull(e, "IRenderPassInfo3D");

            // create an IndexedPointSeries3D from the DataSeries
            using (var pointSeries = SceneEntityHelper.ToPointSeries(_renderableSeries))
            {
                Debug.AssertNotNull(pointSeries, "IXyzDataSeries3D.ToPointSeries returned null, expected a point series which contains the data for the render pass.");

                // if points are dirty or the worldsize has changed then update
                if (pointSeries.IsDirty || e.HasChanges || _renderableSeries.HasChanges || _last_world != e.WorldDimensions || IsDirty)
                {
                    CreateMeshes(e, pointSeries);
                }

                // Opacity is reapplied on every pass, even when the meshes are not rebuilt.
                OverrideOpacity();

                // The dirty flags are cleared only after CreateMeshes, so a rebuild is not skipped
                // on the pass where the change happened.
                pointSeries.IsDirty = false;
                IsDirty = false;

                // The point series is kept after the using block has disposed it. Hit-testing and
                // metadata lookups later read from this kept reference.
                _last = pointSeries;
                _last_world = e.WorldDimensions;
            }
        }

        /// <summary>
        /// Called to create meshes based on <see cref="RenderableSeriesBase.DataSeries"/>
        /// </summary>
        public virtual void CreateMeshes(IRenderPassInfo3D e, IPointSeries3D pointSeries)
        {
            // The calculators are cached here so hit-tests between passes use the same mapping
            // that built the meshes.
            _xCalc = e.XCalc;
            _yCalc = e.YCalc;
            _zCalc = e.ZCalc;

            List<IPointMetadata3D> pointMetadatas;
            var dataValues = SceneEntityHelper.GetDataValues(pointSeries, out pointMetadatas);

            // Call into custom meshes
            UpdateMeshes(pointSeries, dataValues, pointMetadatas);

            // clear the changes flag for the next update
            _renderableSeries.HasChanges = false;
        }

        /// <summary>
        /// Performs a raycast from a mouse coordinate to find the nearest object in scene space, 
        /// returning a <see cref="HitTestInfo"/> structure describing the result of the hit-test
        /// </summary>
        /// <param name="screenPoint">The mouse coordinate in screen space</param>
        /// <returns>A <see cref="HitTestInfo"/> structure describing the result of the hit-test</returns>
        public virtual HitTestInfo3D HitTest(Point screenPoint)
        {
            return SceneEntityHelper.HitTest(screenPoint, this);
        }

        /// <summary>
        /// Called by the <see cref="RenderableSeriesHitTestExtensions.HitTest"/> function to get the <see cref="SeriesInfo"/> from the last HitTest operation
        /// </summary>
        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo)
        {
            return SceneEntityHelper.ToSeriesInfo(hitTestInfo, _renderableSeries, this.EntityId, GetVertexAt, GetVertexCoords, GetMetadata);
        }

        /// <summary>
        /// Gets a 1px x height texture with the specified brush. Used to create a palette texture for the surface mesh
        /// </summary>
        /// <param name="brush">The brush</param>
        /// <param name="width"></param>
        /// <param name="height">Default 1024 as we found this to be sufficient surface in most cases to swap for a linear gradient</param>
        /// <returns></returns>
        protected Texture2D GetTexture(Brush brush, int width = 1, int height = 1024)
        {
            // Returns null for a null brush, and callers must handle a missing texture.
            Texture2D t = null;

            if (null != brush)
            {
                t = Texture2D.FromWriteableBitmap(GetBitmap(brush, width, height));
            }

            return t;
        }

        /// <summary>
        /// Gets a 1px x height texture as a <see cref="WriteableBitmap"/> instance for the specified brush. Used to create a palette texture for the surface mesh
        /// </summary>
        /// <param name="brush"></param>
        /// <param name="width"></param>
        /// <param name="height">Default 1024 as we found this to be sufficient surface in most cases to swap for a linear gradient</param>
        /// <returns></returns>
        protected WriteableBitmap GetBitmap(Brush brush, int width = 1, int height = 1024)
        {
            WriteableBitmap bmp = null;

            if (brush != null)
            {
                // The brush is cloned so that changing the gradient endpoints does not alter the
                // caller's brush, which may be frozen or shared.
                var lastBrush = brush.Clone();

                var linearGradientBrush = lastBrush as LinearGradientBrush;
                if (linearGradientBrush != null)
                {
                    // The gradient runs vertically along the full bitmap height, from top to
                    // bottom, so colour varies only along Y in the palette strip.
                    linearGradientBrush.StartPoint = new Point(0.5, 0);
                    linearGradientBrush.EndPoint = linearGradientBrush.MappingMode == BrushMappingMode.Absolute ? new Point(0.5, height) : new Point(0.5, 1);
                }

                var rectangle = new Rectangle
                {
                    Width = width,
                    Height = height,
                    Fill = lastBrush
                };

                bmp = rectangle.RenderToBitmap();
            }

            return bmp;
        }

         /// <summary>
        /// Updates the <see cref="IPointsMesh.SetVertexColor"/> argument, given a <see cref="BasePointMarkerRenderableSeries3D"/>, the last used <see cref="Color"/>, 
        /// the index of the vertex, metadata and the <see cref="IPointMarkerPaletteProvider3D"/>
        /// </summary>
        /// <param name="pointsMesh"></param>
        /// <param name="index"></param>
        /// <param name="lastColor"></param>
        /// <param name="paletteProvider"></param>
        /// <param name="pointMetadata3D"></param>
        protected void UpdatePointMarkerColor(IPointsMesh pointsMesh, int index, ref Color lastColor, IPointMarkerPaletteProvider3D paletteProvider, IPointMetadata3D pointMetadata3D)
        {
            var pointMarker = _renderableSeries.PointMarker;
            if (pointMarker != null)
            {
                Color pointMarkerColor = pointMarker.Fill;
                if (pointMetadata3D != null)
                {
                    // Colour priority runs from lowest to highest: Fill, then the per-point
                    // VertexColor, then SelectedFill for a selected point, then the palette
                    // provider override.
                    pointMarkerColor = pointMetadata3D.IsSelected ? pointMarker.SelectedFill : (pointMetadata3D.VertexColor ?? pointMarkerColor);
                }

                if (paletteProvider != null)
                {
                    pointMarkerColor = paletteProvider.OverridePointMarker(_renderableSeries, index, pointMetadata3D) ?? pointMarkerColor;
                }

                // The colour is sent to the mesh only when it changes. The caller threads
                // lastColor through the loop so that runs of same-coloured points add no state
                // changes.
                if (pointMarkerColor != lastColor)
                {
                    pointsMesh.SetVertexColor(pointMarkerColor);
                    lastColor = pointMarkerColor;
                }
            }
        }

        IPointSeries3D _last;
        Vector3 _last_world;

        protected ICoordinateCalculator<double> _xCalc;
        protected ICoordinateCalculator<double> _yCalc;
        protected ICoordinateCalculator<double> _zCalc;

        protected ISceneEntityHelper SceneEntityHelper;

        public abstract void OverrideOpacity();

        /// <summary>
        /// Called to create the meshes from the <see cref="IPointSeries3D.Points"/>. Override in derived classes to 
        /// create MeshTriangles or perform Geometric processing.
        /// </summary>
        protected abstract void UpdateMeshes(IPointSeries3D points, List<Vector3D> dataValues, List<IPointMetadata3D> metadata);
    }
}
