/*
 * Bridges a free-surface 3D renderable series to its native scene entity by turning series
 * properties into native palette, texture and grid-drawing settings. RenderScene runs each pass:
 * it needs a colour-map texture, maps palette bounds and contour spacing from data values into
 * world space, pushes them to the native entity, and only then calls the base render.
 * CreateNativeMeshes sets the mesh offset and displacement scaling before uploading the coordinate
 * arrays. UpdateNativeEntity re-uploads displacement coordinates only while the data series
 * reports a dirty heightmap, and clears that flag afterwards.
 */
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Series-specific behaviour is layered on the base scene entity, which holds the shared
    /// _renderableSeries, _nativeEntity and Helper fields used below.
    /// </summary>
    public class FreeSurfaceSceneEntity : BaseRenderableSeriesSceneEntity3D<FreeSurfaceRenderableSeries3D, Point3DXyzDisplacementData, BRATETORFreeSurfaceSceneEntity>
    {
        public FreeSurfaceSceneEntity(FreeSurfaceRenderableSeries3D renderableSeries)
            : base(
                renderableSeries,
                new BRATETORFreeSurfaceSceneEntity())
        {
            // UpdateNativeEntity casts Helper back to FreeSurfaceSceneEntityHelper, so replacing
            // this instance with another helper type would make that cast throw.
            Helper = new FreeSurfaceSceneEntityHelper();
        }

        public override void RenderScene(IRenderPassInfo3D rpi)
        {
            // Returning here also skips base.RenderScene, so a series with no colour-map texture
            // draws nothing in this pass.
            if (_renderableSeries.ColorMapTexture == null)
            {
                return;
            }

            // These are the world coordinates of data value 0 on each axis. They serve as the
            // palette origin and as the reference point for turning contour values into world
            // lengths.
            var xOffset = rpi.XCalc.GetCoordinate(0);
            var yOffset = rpi.YCalc.GetCoordinate(0);
            var zOffset = rpi.ZCalc.GetCoordinate(0);

            _nativeEntity.SetTexture(_renderableSeries.ColorMapTexture.NativeTexture);

            var halfX = 0.0;
            var halfZ = 0.0;

            using (var paletteParameters = new BRATETORFreeSurfaceMeshPaletteParams())
            {
                paletteParameters.m_fRadialFactor = (float) _renderableSeries.PaletteRadialFactor;
                paletteParameters.m_fAzimuthalFactor = (float) _renderableSeries.PaletteAzimuthalFactor;

                // X and Z are centred by subtracting half the world extent, while Y is left
                // unshifted. For example, with WorldDimensions.x = 200, an X coordinate of 150
                // becomes 50.
                halfX = rpi.WorldDimensions.x*0.5;
                halfZ = rpi.WorldDimensions.z*0.5;

                // The origin is data point (0,0,0) placed in the same centred space as the mesh
                // offset set in CreateNativeMeshes.
                paletteParameters.m_vOrigin.Assign((float) (xOffset - halfX), (float) yOffset, (float) (zOffset - halfZ));
                paletteParameters.m_vAxialFactor.Assign(_renderableSeries.PaletteAxialFactor.X, _renderableSeries.PaletteAxialFactor.Y, _renderableSeries.PaletteAxialFactor.Z);

                // The palette minimum and maximum go through the same per-axis mapping and
                // centring as the origin, so all three vectors share one frame.
                paletteParameters.m_vMin.Assign(
                    (float) (rpi.XCalc.GetCoordinate(_renderableSeries.PaletteMinimum.X) - halfX),
                    (float) rpi.YCalc.GetCoordinate(_renderableSeries.PaletteMinimum.Y),
                    (float) (rpi.ZCalc.GetCoordinate(_renderableSeries.PaletteMinimum.Z) - halfZ));
                paletteParameters.m_vMax.Assign(
                    (float) (rpi.XCalc.GetCoordinate(_renderableSeries.PaletteMaximum.X) - halfX),
                    (float) rpi.YCalc.GetCoordinate(_renderableSeries.PaletteMaximum.Y),
                    (float) (rpi.ZCalc.GetCoordinate(_renderableSeries.PaletteMaximum.Z) - halfZ));

                paletteParameters.m_fPolarFactor = (float) _renderableSeries.PalettePolarFactor;

                // The weight mode depends only on whether the extension reports the axial factor
                // as an axis unit vector: mapping when it does, interpolation for any other
                // vector.
                if (_renderableSeries.PaletteAxialFactor.IsAxisUnitVector())
                {
                    paletteParameters.m_eAxisWeightMode = eBRATETORFreeSurfacePaletteAxialWeightMode.BRATETOR_FREE_SURFACE_PALETTE_AXIAL_WEIGHT_MODE_MAPPING;
                }
                else
                {
                    paletteParameters.m_eAxisWeightMode = eBRATETORFreeSurfacePaletteAxialWeightMode.BRATETOR_FREE_SURFACE_PALETTE_AXIAL_WEIGHT_MODE_INTERPOLATION;
                }

                var paletteMinMaxMode = _renderableSeries.PaletteMinMaxMode;
                // Only the Relative and Absolute modes are translated; any other value, such as an
                // undefined cast integer, throws instead of leaving the native mode unset.
                switch (paletteMinMaxMode)
                {
                    case FreeSurfacePaletteMinMaxMode.Relative:
                        paletteParameters.m_eMinMaxMode = eBRATETORFreeSurfacePaletteMinMaxMode.BRATETOR_FREE_SURFACE_PALETTE_MIN_MAX_MODE_RELATIVE;
                        break;
                    case FreeSurfacePaletteMinMaxMode.Absolute:
                        paletteParameters.m_eMinMaxMode = eBRATETORFreeSurfacePaletteMinMaxMode.BRATETOR_FREE_SURFACE_PALETTE_MIN_MAX_MODE_ABSOLUTE;
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }

                // The parameters are handed over inside the using block, before the wrapper is
                // disposed.
                _nativeEntity.SetPaletteParams(paletteParameters);
            }

            // The two colour vectors and the properties object are disposable wrappers. They are
            // all filled and passed to the native entity before the block ends.
            using (var wireframeColor = _renderableSeries.Stroke.ToSellavexVector4())
            using (var contourColor = _renderableSeries.ContourStroke.ToSellavexVector4())
            using (var gridDrawingProperties = new BRATETORGridDrawingProperties())
            {
                // Each mesh mode adds its features as flags on top of the zero default. For
                // example, SolidWireframeWithContours sets wireframe, solid and contours; Contours
                // sets contours alone; a mode matched by none of the checks requests no features.
                var drawMeshAs = default(eBRATETORGridDrawingFeatures);

                if (_renderableSeries.DrawMeshAs == DrawMeshAs.Wireframe
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireFrame
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireframeWithContours)
                {
                    drawMeshAs |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_WIREFRAME;
                }

                if (_renderableSeries.DrawMeshAs == DrawMeshAs.SolidMesh
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWithContours
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireFrame
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireframeWithContours)
                {
                    drawMeshAs |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_SOLID;
                }

                if (_renderableSeries.DrawMeshAs == DrawMeshAs.Contours
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWithContours
                    || _renderableSeries.DrawMeshAs == DrawMeshAs.SolidWireframeWithContours)
                {
                    drawMeshAs |= eBRATETORGridDrawingFeatures.BRATETOR_GRID_DRAWING_FEATURES_CONTOURS;
                }
                
                // HeightMapSolidCells sets both the gradient and the solid-cell flags,
                // HeightMapInterpolated sets only the gradient, TexturedSolidCells sets only solid
                // cells, and any other mode sets neither.
                var useSolidGradient = _renderableSeries.MeshPaletteMode == MeshPaletteMode.HeightMapInterpolated
                                      || _renderableSeries.MeshPaletteMode == MeshPaletteMode.HeightMapSolidCells;
                var useSolidCell = _renderableSeries.MeshPaletteMode == MeshPaletteMode.HeightMapSolidCells
                                   || _renderableSeries.MeshPaletteMode == MeshPaletteMode.TexturedSolidCells;

                float contourInterval;
                float contourOffset;

                // The interval and offset are converted into world distances from the position of
                // value 0 on the chosen axis, so no centring is needed here. For example, if the Y
                // axis maps 0 to 10 and 5 to 60, an interval of 5 becomes 50.
                var contourAxis = _renderableSeries.ContourAxis;
                switch (contourAxis)
                {
                    case Axis3D.XAxis:
                        contourInterval = (float) (rpi.XCalc.GetCoordinate(_renderableSeries.ContourInterval) - xOffset);
                        contourOffset = (float) (rpi.XCalc.GetCoordinate(_renderableSeries.ContourOffset) - xOffset);
                        break;
                    case Axis3D.YAxis:
                        contourInterval = (float) (rpi.YCalc.GetCoordinate(_renderableSeries.ContourInterval) - yOffset);
                        contourOffset = (float) (rpi.YCalc.GetCoordinate(_renderableSeries.ContourOffset) - yOffset);
                        break;
                    case Axis3D.ZAxis:
                        contourInterval = (float) (rpi.ZCalc.GetCoordinate(_renderableSeries.ContourInterval) - zOffset);
                        contourOffset = (float) (rpi.ZCalc.GetCoordinate(_renderableSeries.ContourOffset) - zOffset);
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }

                gridDrawingProperties.m_eDrawMeshAs = drawMeshAs;
                gridDrawingProperties.m_vWireframeStroke.Assign(wireframeColor.x, wireframeColor.y, wireframeColor.z, wireframeColor.w);
                gridDrawingProperties.m_vContourColor.Assign(contourColor.x, contourColor.y, contourColor.z, contourColor.w);
                gridDrawingProperties.m_bUseGradient = useSolidGradient;
                gridDrawingProperties.m_fContourInterval = contourInterval;
                gridDrawingProperties.m_fContourOffset = contourOffset;
                gridDrawingProperties.m_fHighlight = (float) _renderableSeries.Highlight;
                gridDrawingProperties.m_fShininess = _renderableSeries.Shininess;
                gridDrawingProperties.m_bUseSolidCells = useSolidCell;
                gridDrawingProperties.m_fHardNormals = (float) _renderableSeries.CellHardnessFactor;
                gridDrawingProperties.m_fLightingAmount = _renderableSeries.LightingFactor;
                gridDrawingProperties.m_fStrokeThickness = (float) _renderableSeries.StrokeThickness;
                gridDrawingProperties.m_fContourThickness = (float) _renderableSeries.ContourStrokeThickness;
                gridDrawingProperties.m_bDrawBackSide = _renderableSeries.DrawBackSide;

                _nativeEntity.SetGridDrawingProperties(gridDrawingProperties);
            }

            // The base render runs last, after the texture, palette and grid properties for this
            // pass have reached the native entity.
            base.RenderScene(rpi);
        }

        public void SetColorTexture(Texture2D colorTexture)
        {
            // A null texture is passed through as null, not dereferenced, so callers can use this
            // to detach the current texture.
            _nativeEntity.SetTexture(colorTexture != null ? colorTexture.NativeTexture : null);
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
            // This cast requires the series' DataSeries to be a HeightmapBasedDataSeries3D; any
            // other type throws InvalidCastException before the dirty check.
            var heightmapPointSeries = (HeightmapBasedDataSeries3D) _renderableSeries.DataSeries;
            if (heightmapPointSeries.IsHeightmapDirty)
            {
                var freeSurfacePointSeries =(IFreeSurfacePointSeries3D) pointSeries;

                // The helper builds displacement coordinates from the point series, and UCount and
                // VCount give the native entity the grid dimensions of that array.
                var displacementPoints = ((FreeSurfaceSceneEntityHelper) Helper).UpdateDisplacementMapCoordinates(_renderableSeries, freeSurfacePointSeries, rpi);
                _nativeEntity.UpdateDisplacementCoordinates(displacementPoints, freeSurfacePointSeries.UCount, freeSurfacePointSeries.VCount);

                // Clearing the flag only after the upload means later passes skip this work until
                // the data series marks the heightmap dirty again.
                heightmapPointSeries.IsHeightmapDirty = false;
            }
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, Point3DXyzDisplacementData data)
        {
            var freeSurfacePointSeries = (IFreeSurfacePointSeries3D) pointSeries;

            // Despite the names, these are half world extents, used for the same X/Z centring as
            // the palette vectors in RenderScene.
            var xOffset = rpi.WorldDimensions.x*0.5;
            var zOffset = rpi.WorldDimensions.z*0.5;

            var x = (float) (rpi.XCalc.GetCoordinate(freeSurfacePointSeries.OffsetXAsDouble) - xOffset);
            var y = (float) rpi.YCalc.GetCoordinate(freeSurfacePointSeries.OffsetYAsDouble);
            var z = (float) (rpi.ZCalc.GetCoordinate(freeSurfacePointSeries.OffsetZAsDouble) - zOffset);

            _nativeEntity.SetCoordinatesOffset(x, y, z);

            // Only series that support displacement axes get computed propagation and a height
            // scale. Other series get unit propagation in absolute mode, and the displacement
            // scale is not set here.
            var displaceablePointSeries = freeSurfacePointSeries as IDisplaceableFreeSurfacePointSeries;
            if (displaceablePointSeries != null)
            {
                var displacementValueCalc = new DisplacementValueCalc(
                    displaceablePointSeries.DisplacementAxes,
                    rpi.XCalc,
                    rpi.YCalc,
                    rpi.ZCalc,
                    rpi.WorldDimensions);

                double xScale;
                double yScale;
                double zScale;

                // The calculator derives one propagation factor per axis from the displacement
                // axes, the three coordinate calculators and the world dimensions.
                displacementValueCalc.GetAxesPropagation(out xScale, out yScale, out zScale);

                _nativeEntity.SetDisplacementPropagation((float) xScale, (float) yScale, (float) zScale, displaceablePointSeries.IsAxesPropagationAbsolute);
                _nativeEntity.SetDisplacementScale((float) _renderableSeries.HeightScaleFactor);
            }
            else
            {
                _nativeEntity.SetDisplacementPropagation(1, 1, 1, true);
            }

            // Dimensions[0] and Dimensions[1] give the grid size of the coordinate arrays; the
            // offset and displacement settings above are in place before this upload.
            _nativeEntity.UpdateMeshes(data.XCoords, data.YCoords, data.ZCoords, data.DisplacementCoords, data.Colors, data.Dimensions[0], data.Dimensions[1]);
        }
    }
}
