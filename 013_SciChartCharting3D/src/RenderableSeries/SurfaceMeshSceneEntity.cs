/*
 * Drives a native grid-mesh surface from a surface mesh series. RenderScene runs each pass and
 * turns the series' draw mode, palette mode, lighting and contour settings into a native
 * drawing-properties object. It also maps the data and visible ranges through the pass's
 * coordinate calculators, then sends the height scale, offset and colour-map texture.
 * CreateNativeMeshes hands heightmap data to the native entity with the chosen resolution and
 * partition method. CheckMeshIsValid remembers the last resolution so that a change reports the
 * mesh invalid. The pixel-shader-normals flag is set by callers and read in RenderScene.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// The scene entity for a <see cref="SurfaceMeshRenderableSeries3D"/>
    /// </summary>
    public class SurfaceMeshSceneEntity : BaseRenderableSeriesSceneEntity3D<SurfaceMeshRenderableSeries3D, HeightmapOffsetsXZData, BRATETORGridMeshEntity>
    {
        /// <summary>
        /// Resolution seen by the previous CheckMeshIsValid call, stored as the enum cast to int.
        /// It starts at 0, so the first check compares against 0.
        /// </summary>
        private int _lastMeshRes;
        /// <summary>
        /// Only changed through SetIsUsingPixelShaderNormals. RenderScene copies it into
        /// m_bNormalsPS on every pass.
        /// </summary>
        private bool _bUsePixelShaderNormals;

        /// <summary>
        /// Constructs the SurfaceMeshSceneEntity from the specified <see cref="SurfaceMeshRenderableSeries3D"/>
        /// </summary>
        /// <param name="renderableSeries">The <see cref="SurfaceMeshRenderableSeries3D"/> to construct a scene entity for.</param>
        public SurfaceMeshSceneEntity(SurfaceMeshRenderableSeries3D renderableSeries) : base(renderableSeries, new BRATETORGridMeshEntity())
        {
            Helper = new SurfaceMeshSceneEntityHelper();
        }

        /// <inheritdoc />
        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
        }

        /// <inheritdoc />
        public override void RenderScene(IRenderPassInfo3D rpi)
        {
            // Both are needed below: the texture is bound at the end and the DataSeries ranges are
            // read. Returning early leaves the native entity with whatever properties it was last
            // given.
            if (_renderableSeries.ColorMapTexture == null || _renderableSeries.DataSeries == null)
            {
                return;
            }

            // These native vectors are disposed when the method ends, after their components have
            // been copied into gridProps.
            using var simpleMeshProps = _renderableSeries.Stroke.ToSellavexVector4();
            using var contourProps = _renderableSeries.ContourStroke.ToSellavexVector4();
            using var gridProps = new BRATETORGridDrawingProperties();

            // Starts with no features set. The checks below OR in one flag each, so combined modes
            // set several flags.
            var eFeatures = default(eBRATETORGridDrawingFeatures);

            // For example, SolidWireframeWithContours matches this check and the next two, giving
            // WIREFRAME | SOLID | CONTOURS, while plain Wireframe gives only WIREFRAME.
            if (_renderableSeries.DrawMeshAs == DrawMeshAs.Wireframe ||
                _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireFrame ||
                _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireframeWithContours)
            {
                eFeatures |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_WIREFRAME;
            }
            if (_renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireFrame
                || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidMesh
                || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWithContours
                || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireframeWithContours)
            {
                eFeatures |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_SOLID;
            }
            if (_renderableSeries.DrawMeshAs == DrawMeshAs.Contours
                || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWithContours
                || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireframeWithContours)
            {
                eFeatures |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_CONTOURS;
            }
            // The skirt flag does not depend on DrawMeshAs and is added on top of any mode.
            if (_renderableSeries.DrawSkirt)
            {
                eFeatures |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_SKIRT;
            }

            // HeightMapInterpolated and HeightMapSolidCells colour by a height gradient. The
            // textured modes use the colour map texture.
            bool bUsingVertexGradients = _renderableSeries.MeshPaletteMode == MeshPaletteMode.HeightMapInterpolated ||
                                         _renderableSeries.MeshPaletteMode == MeshPaletteMode.HeightMapSolidCells;

            // Solid cells apply to both the height-gradient family and the textured family, so
            // this flag does not depend on bUsingVertexGradients.
            bool bUseSolidCells = _renderableSeries.MeshPaletteMode == MeshPaletteMode.HeightMapSolidCells ||
                                  _renderableSeries.MeshPaletteMode == MeshPaletteMode.TexturedSolidCells;

            gridProps.m_fContourThickness = _renderableSeries.ContourStrokeThickness;
            gridProps.m_bUseSolidCells = bUseSolidCells;
            gridProps.m_fLightingAmount = _renderableSeries.LightingFactor;
            gridProps.m_fHighlight = (float)_renderableSeries.Highlight;
            gridProps.m_bNormalsPS = _bUsePixelShaderNormals;
            gridProps.m_fContourInterval = _renderableSeries.ContourInterval;
            gridProps.m_fContourOffset = _renderableSeries.ContourOffset;
            gridProps.m_fShininess = _renderableSeries.Shininess;

            gridProps.m_vWireframeStroke.Assign(simpleMeshProps.x, simpleMeshProps.y, simpleMeshProps.z, simpleMeshProps.w);
            gridProps.m_vContourColor.Assign(contourProps.x, contourProps.y, contourProps.z, contourProps.w);

            gridProps.m_bUseGradient = bUsingVertexGradients;
            gridProps.m_fStrokeThickness = (float)_renderableSeries.StrokeThickness;
            gridProps.m_fHardNormals = _renderableSeries.CellHardnessFactor;
            gridProps.m_eDrawMeshAs = eFeatures;
            // The native entity receives the values set so far. Later changes to the series only
            // take effect on the next RenderScene.
            _nativeEntity.SetGridDrawingProperties(gridProps);

            // These are data-space ranges of the series. They are converted to world coordinates
            // below.
            DoubleRange xRange = _renderableSeries.DataSeries.XRange.AsDoubleRange();
            DoubleRange zRange = _renderableSeries.DataSeries.ZRange.AsDoubleRange();
            // YOffset is given in data units and converted through YCalc. A null offset means a
            // world offset of 0.
            double heightOffset = _renderableSeries.YOffset == null ? 0.0 : rpi.YCalc.GetCoordinate(_renderableSeries.YOffset.Value);

            ICoordinateCalculator<double> xCalc = rpi.XCalc;
            ICoordinateCalculator<double> yCalc = rpi.YCalc;
            ICoordinateCalculator<double> zCalc = rpi.ZCalc;

            // Visible ranges come from the axes' VisibleMin and VisibleMax, not from the data.
            var visibleXCoordRange = new DoubleRange(xCalc.GetCoordinate(xCalc.VisibleMin), xCalc.GetCoordinate(xCalc.VisibleMax));
            var visibleYCoordRange = new DoubleRange(yCalc.GetCoordinate(yCalc.VisibleMin), yCalc.GetCoordinate(yCalc.VisibleMax));
            var visibleZCoordRange = new DoubleRange(zCalc.GetCoordinate(zCalc.VisibleMin), zCalc.GetCoordinate(zCalc.VisibleMax));
            var xCoordRange = new DoubleRange(xCalc.GetCoordinate(xRange.Min),xCalc.GetCoordinate(xRange.Max));
            // The Y mesh range uses the series' Minimum and Maximum rather than the data series' Y
            // range.
            var yCoordRange = new DoubleRange(yCalc.GetCoordinate(_renderableSeries.Minimum), yCalc.GetCoordinate(_renderableSeries.Maximum));
            var zCoordRange = new DoubleRange(zCalc.GetCoordinate(zRange.Min),zCalc.GetCoordinate(zRange.Max));

            // Each BRATETORAxisRange takes min, max and their difference, narrowed to float. For
            // example, X coordinates 10 to 110 give (10, 110, 100).
            _nativeEntity.SetMeshRange(
                new BRATETORAxisRange((float)xCoordRange.Min, (float)xCoordRange.Max, (float)xCoordRange.Diff),
                new BRATETORAxisRange((float)yCoordRange.Min, (float)yCoordRange.Max, (float)yCoordRange.Diff),
                new BRATETORAxisRange((float)zCoordRange.Min, (float)zCoordRange.Max, (float)zCoordRange.Diff));
            _nativeEntity.SetVisibleRange(
                new BRATETORAxisRange((float)visibleXCoordRange.Min, (float)visibleXCoordRange.Max, (float)visibleXCoordRange.Diff),
                new BRATETORAxisRange((float)visibleYCoordRange.Min, (float)visibleYCoordRange.Max, (float)visibleYCoordRange.Diff),
                new BRATETORAxisRange((float)visibleZCoordRange.Min, (float)visibleZCoordRange.Max, (float)visibleZCoordRange.Diff));

            // heightOffset is already in world units at this point.
            _nativeEntity.SetHeightmapScaleOffset(_renderableSeries.HeightScaleFactor, heightOffset);

            _nativeEntity.SetTexture(_renderableSeries.ColorMapTexture.NativeTexture);
        }

        public void SetColorTexture(Texture2D colorTexture)
        {
            // Does nothing if there is no native entity. A null texture passes null through to
            // SetTexture.
            _nativeEntity?.SetTexture(colorTexture?.NativeTexture);
        }

        public bool GetIsUsingPixelShaderNormals()
        {
            return _bUsePixelShaderNormals;
        }
        public void SetIsUsingPixelShaderNormals(bool usingPixelShaderNormals)
        {
            _bUsePixelShaderNormals = usingPixelShaderNormals;
        }

        protected override bool CheckMeshIsValid(IRenderPassInfo3D rpi, IPointSeries3D points)
        {
            var currentMeshRes = (int) _renderableSeries.MeshResolution;
            // _lastMeshRes is updated before returning, so a change is reported only once. Going
            // from x1 to x2 returns false on that check, then true on the next check if the
            // resolution stays x2.
            var bMeshResolutionSame = _lastMeshRes == currentMeshRes;
            _lastMeshRes = currentMeshRes;

            // The mesh is valid only if the base check passes and the resolution did not change
            // since the last call.
            return base.CheckMeshIsValid(rpi, points) && bMeshResolutionSame;
        }

        public void InvalidateMesh()
        {
            _nativeEntity?.InvalidateMesh();
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, HeightmapOffsetsXZData data)
        {
            // Only x1, x2 and x4 are mapped. Any other value throws ArgumentOutOfRangeException
            // before any native call is made.
            eBRATETORGridMeshResolution meshRes = _renderableSeries.MeshResolution switch
            {
                MeshResolution.x1 => eBRATETORGridMeshResolution.BRATETOR_GRID_MESH_RES_X1,
                MeshResolution.x4 => eBRATETORGridMeshResolution.BRATETOR_GRID_MESH_RES_X4,
                MeshResolution.x2 => eBRATETORGridMeshResolution.BRATETOR_GRID_MESH_RES_X2,
                _ => throw new ArgumentOutOfRangeException()
            };
           
            // Default and any unmapped method fall through to the default partition.
            var gridPartitionMethod = _renderableSeries.GridPartitionMethod switch
            {
                GridPartitionMethod.MinHeightDifference => eBRATETORGridPartitionMethod.BRATETOR_GRID_PARTITION_MIN_HEIGHT,
                GridPartitionMethod.MaxHeightDifference => eBRATETORGridPartitionMethod.BRATETOR_GRID_PARTITION_MAX_HEIGHT,
                GridPartitionMethod.Balanced => eBRATETORGridPartitionMethod.BRATETOR_GRID_PARTITION_BALANCED,
                _ => eBRATETORGridPartitionMethod.BRATETOR_GRID_PARTITION_DEFAULT,
            };

            // With any partition method but Default, dirty point data drops the existing native
            // mesh before the meshes are updated.
            if (_renderableSeries.GridPartitionMethod != GridPartitionMethod.Default && pointSeries.IsDirty)
            {
                InvalidateMesh();
            }
            
            // Passes the flattened heightmap as a CountX by CountZ grid, together with per-cell
            // colours and XZ offsets.
            _nativeEntity.UpdateMeshes(data.HeightCoords, data.OffsetsXZCoords, data.CellColors, data.CountX, data.CountZ, meshRes, gridPartitionMethod);
        }

        protected override void UpdateNativeEntityPosition(IRenderPassInfo3D rpi)
        {
            // Native vector, disposed at the end of the method after SetPosition has used it.
            using var position = new Vector3();

            var kind = _nativeEntity.GetKind();
            // Only a grid-mesh entity is centred on the data. Any other kind is placed at the
            // origin.
            if (kind == eBRATETORSceneEntityKind.BRATETOR_SCENE_ENTITY_KIND_GRIDMESH)
            {
                var x = _renderableSeries.DataSeries.XRange;
                double minX = x.Min.ToDouble();
                double maxX = x.Max.ToDouble();
                // Centre of the X data range in world coordinates. For example, an X range of 0 to
                // 10 gives GetCoordinate(5).
                position.X = (float) rpi.XCalc.GetCoordinate(minX + (maxX - minX) / 2.0);
              
                var y = _renderableSeries.DataSeries.YRange;
                double minY = y.Min.ToDouble();
                double maxY = y.Max.ToDouble();
                var heightScaleFactor = _renderableSeries.HeightScaleFactor;
                // Same conversion as heightOffset in RenderScene, narrowed to float.
                var yOffset = _renderableSeries.YOffset == null ? 0 : (float) rpi.YCalc.GetCoordinate(_renderableSeries.YOffset.Value);
                // Only the Y midpoint coordinate is scaled; the offset is added unscaled. For
                // example, a midpoint coordinate of 50, a factor of 2 and an offset of 10 give
                // 110.
                position.Y = yOffset + (float) rpi.YCalc.GetCoordinate(minY + (maxY - minY) / 2.0) * heightScaleFactor;

                var z = _renderableSeries.DataSeries.ZRange;
                double minZ = z.Min.ToDouble();
                double maxZ = z.Max.ToDouble();
                position.Z = (float) rpi.ZCalc.GetCoordinate(minZ + (maxZ - minZ) / 2.0);
            }
            else
            {
                position.Assign(0.0f, 0.0f, 0.0f);
            }

            // Sends the computed centre, or the origin for other kinds, to the native entity on
            // each call.
            _nativeEntity.SetPosition(position);
        } 
    }
}
