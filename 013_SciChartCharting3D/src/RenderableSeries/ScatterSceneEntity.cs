/*
 * Renders a scatter series as one native points mesh. UpdateMeshes discards the previous mesh and,
 * when the series has a point marker, builds a new one. Each data value is converted to world
 * coordinates centered on zero, tagged with a selection id, colored and scaled, and the mesh is
 * then frozen. RenderScene draws whatever mesh exists, OverrideOpacity pushes the marker opacity
 * into it, and Dispose releases it.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.PointMarkers;
    using SciChart.Charting3D.Primitives;
    using SciChart.Core.Extensions;

    /// <summary>
    /// Defines a SceneEntity for a <see cref="ScatterRenderableSeries3D"/>
    /// </summary>
    public class ScatterSceneEntity : BaseRenderableSeriesSceneEntity3D
    {
        /// <summary>
        /// Typed reference to the series whose PointMarker, PaletteProvider and parent surface
        /// drive mesh building.
        /// </summary>
        private readonly ScatterRenderableSeries3D _renderableSeries;
        /// <summary>
        /// Null until UpdateMeshes runs with a point marker set, and reset to null each time it is
        /// rebuilt.
        /// </summary>
        private IPointsMesh _pointsMesh;

        public ScatterSceneEntity(ScatterRenderableSeries3D renderableSeries) : base(renderableSeries)
        {
            _renderableSeries = renderableSeries;
            // Scatter data is read through the XYZ helper rather than a grid helper.
            SceneEntityHelper = new BaseXyzSceneEntityHelper();
        }

        protected override void Dispose(bool disposing)
        {
            _pointsMesh.SafeDispose();
            base.Dispose(disposing);
        }

        public override void RenderScene(IRenderPassInfo3D e)
        {
            if (_pointsMesh != null)
            {
                _pointsMesh.Draw();
            }
        }

        protected override void OverrideOpacity()
        {
            BasePointMarker3D pointMarker = _renderableSeries.PointMarker;
            if (pointMarker != null)
            {
                _pointsMesh.SetOpacity((float)pointMarker.Opacity);
            }
        }

        protected override void UpdateMeshes(IPointSeries3D points, List<Vector3D> dataValues, List<PointMetadata3D> metadata)
        {
            // The old mesh is released before rebuilding and the reference cleared, so with no
            // point marker Draw is not reached with a disposed mesh.
            _pointsMesh.SafeDispose();
            _pointsMesh = null;

            BasePointMarker3D pointMarker = _renderableSeries.PointMarker;
            if (pointMarker != null)
            {
                // X and Z are shifted by half the world width and depth so they are centered on
                // zero; with WorldDimensions.X 300, a calculated X of 0 becomes -150.
                var halfWidth = _renderableSeries.GetParentSurface().WorldDimensions.X * 0.5f;
                var halfDepth = _renderableSeries.GetParentSurface().WorldDimensions.Z * 0.5f;

                var selectionBaseId = EntityId;

                // Tracks the last color sent to the mesh, starting at Transparent, so
                // SetVertexColor is called only when a point's fill differs from the previous one.
                var vertexColor = Colors.Transparent;
                // Point markers of type Point use a base size of 0; every other marker type uses
                // the marker Size.
                float pointSize = (pointMarker.MarkerType == EPointMarkerType.Point) ? 0f : pointMarker.Size;
                var paletteProvider = (IPointMarkerPaletteProvider3D)_renderableSeries.PaletteProvider;

                // Pass point markers into the PointsMesh3D for drawing
                _pointsMesh = BeginPoints(pointSize, pointMarker);
                for (int pointIndex = 0; pointIndex < dataValues.Count; pointIndex++)
                {
                    var dataValue = dataValues[pointIndex];
                    // metadata?[pointIndex] passes null for every point when there is no metadata
                    // list.
                    SetPointColors(pointIndex, ref vertexColor, paletteProvider, metadata?[pointIndex]);

                    // note selectionid is 1-based
                    VertexId vertexId = EntityIdProvider.EncodeVertexId(selectionBaseId, (uint)(pointIndex + 1));
                    _pointsMesh.SetSelectionId(vertexId.Id);
                    float x = (float)_xCalc.GetCoordinate(dataValue.X) - halfWidth;
                    float y = (float)_yCalc.GetCoordinate(dataValue.Y); // no need to translate height
                    float z = (float)_zCalc.GetCoordinate(dataValue.Z) - halfDepth;

                    float scale = pointSize;
                    // Per-point PointScale multiplies the base size; Size 4 with PointScale 1.5
                    // gives 6, and points without metadata keep the base size.
                    if (metadata != null)
                    {
                        if (metadata[pointIndex] != null)
                        {
                            scale *= metadata[pointIndex].PointScale;
                        }
                    }

                    _pointsMesh.SetVertex4(x, y, z, scale);
                }

                _pointsMesh.Freeze();
            }
        }

        /// <summary>
        /// Resolves a point's fill in rising precedence: marker Fill, then VertexColor if
        /// unselected or SelectedFill if selected, then any non-null palette override.
        /// actualStrokeColor carries the last written color across calls, so a run of equal colors
        /// costs one native call.
        /// </summary>
        private void SetPointColors(int index, ref Color actualStrokeColor, IPointMarkerPaletteProvider3D paletteProvider, PointMetadata3D pointMetadata)
        {
            BasePointMarker3D pointMarker = _renderableSeries.PointMarker;

            if (pointMarker != null)
            {
                // Pick up the original PointMarker.Fill
                Color actualFillColor = pointMarker.Fill;

                // Override with metadata.VertexColor if set
                // Or with pointMarker.SelectedFill if selected
                if (pointMetadata != null)
                {
                    // A selected point ignores VertexColor; an unselected point with a null
                    // VertexColor keeps the marker Fill.
                    actualFillColor = !pointMetadata.IsSelected
                        ? pointMetadata.VertexColor ?? actualFillColor
                        : pointMarker.SelectedFill;
                }

                // Now override from the palette provider
                if (paletteProvider != null)
                {
                    Color? overrideColor = paletteProvider.OverridePointMarker(_renderableSeries, index, pointMetadata);
                    // A null override leaves the color chosen so far.
                    actualFillColor = overrideColor ?? actualFillColor;
                }

                // Now write the colors to the native renderer
                if (actualFillColor != actualStrokeColor)
                {
                    _pointsMesh.SetVertexColor(actualFillColor);
                    actualStrokeColor = actualFillColor;
                }
            }
        }
    }
}
