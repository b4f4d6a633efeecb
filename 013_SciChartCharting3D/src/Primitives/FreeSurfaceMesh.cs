/*
 * Wraps a native free-form surface mesh sized by a u by v cell count. Update builds the native
 * mesh once from a float array the first time any of mesh, wireframe or contours is enabled, and
 * records the draw flags and colours. UpdateMeshCellsColors pushes per-cell colour overrides from
 * the series' palette provider. Draw sets the material, blend, rasterizer, heightmap and gradient
 * state, renders, then pops both states. SetClipPlane and UpdateMeshCellsColors use the native
 * mesh directly, so they need an earlier Update that created it.
 */
using System;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using Color = System.Windows.Media.Color;

namespace SciChart.Charting3D.Primitives
{
    public class FreeSurfaceMesh : DisposableBase
    {
        static FreeSurfaceMesh()
        {
            // Must initialize the platform specifics to open the binary and use the header exports
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Only the cell counts are stored here; the native mesh is not allocated until Update.
        /// </summary>
        public FreeSurfaceMesh(int uCount, int vCount)
        {
            _uCount = uCount;
            _vCount = vCount;
        }

        protected override void Dispose(bool disposing)
        {
            _surfaceMesh.SafeDispose();
        }

        public void SetClipPlane(Plane plane, int index)
        {
            _surfaceMesh.SetClipPlane(plane, index);
        }

        public void SetDisplacementPropagation(float xAxisComponent, float yAxisComponent, float zAxisComponent, bool isAbsolute)
        {
            // The fourth component carries isAbsolute as 1 or 0. The vector is kept and applied to
            // the native mesh on the next Draw.
            _displacementAxisConstraints.Assign(xAxisComponent, yAxisComponent, zAxisComponent, isAbsolute ? 1.0f : 0.0f);
        }

        public void SetDataOffset(float xDataOffset, float yDataOffset, float zDataOffset)
        {
            _dataOffset.Assign(xDataOffset, yDataOffset, zDataOffset, 0.0f);
        }

        public unsafe void Update(
            Func<float[]> getPointsDataCallback,
            Color wireframeStroke, float strokeThickness, bool drawMesh, bool drawWireframe, bool drawContours,
            float contourThickness, float contourInterval, float contourOffset, Color contourColor)
        {
            // The mesh is built only once. A first Update with all three flags false leaves it
            // null and never invokes the callback. Later calls reuse the existing mesh even if the
            // data has changed.
            if ((drawMesh || drawWireframe || drawContours) && _surfaceMesh == null)
            {
                // fixed pins the array so the pointer stays valid while the native constructor
                // reads it. An empty array throws IndexOutOfRangeException at index 0.
                fixed (float* p = &getPointsDataCallback()[0])
                {
                    _surfaceMesh = new BRATETORFreeSurfaceMesh((IntPtr)p, _uCount, _vCount);
                }
            }

            _drawMesh = drawMesh;
            _drawWireframe = drawWireframe;

            // The colour is written into a preallocated vector that every Draw reuses.
            wireframeStroke.ToSellavexVector4(_wireframeStroke);
            _strokeThickness = strokeThickness;

            _drawContours = drawContours;
            _contourThickness = contourThickness;
            _contourInterval = contourInterval;
            _contourOffset = contourOffset;
            contourColor.ToSellavexVector4(_contourColor);
        }

        public void UpdateMeshCellsColors(IRenderableSeries3D series)
        {
            // Without an ISurfaceMeshPaletteProvider3D nothing is uploaded and the existing
            // overrides stay. A series that is not a BaseRenderableSeries3D makes the cast throw.
            var provider = ((BaseRenderableSeries3D)series).PaletteProvider as ISurfaceMeshPaletteProvider3D;
            if (provider != null)
            {
                for (int u = 0; u < _uCount; u++)
                {
                    for (int v = 0; v < _vCount; v++)
                    {
                        var color = provider.OverrideCellColor(series, u, v);

                        // Zero means no override for the cell. A colour that converts to zero,
                        // such as fully transparent black, becomes 0x01010101 so it is still
                        // treated as an override.
                        var colorArgb = 0x00000000u;
                        if (color != null)
                        {
                            colorArgb = ((Color)color).ToArgb();
                            if (colorArgb == 0x00000000u)
                            {
                                colorArgb = 0x01010101u;
                            }
                        }
                        _surfaceMesh.SetCellColorOverride((uint)u, (uint)v, colorArgb);
                    }
                }
                // The mask texture is refreshed once, after every cell has been set.
                _surfaceMesh.UpdateCellInfoMaskTexture();
            }
        }

        public void Draw(
            Texture2D heightsTexture, Texture2D paletteTexture,
            Vector3 paletteMin, Vector3 paletteMax, Vector3 paletteAxialFactor, float paletteRadialFactor, float paletteAzimuthalFactor, float palettePolarFactor,
            float opacity, bool useGradient, bool useSolidCells, float hardNormals,
            bool drawBackSide)
        {
            _material.m_vDiffuseColor.a = opacity;
            BRATETORGlobalShaderConstants.SetMaterial(_material);

            // The blend and rasterizer states are pushed on every call and popped at the end, so
            // each Draw leaves both stacks balanced.
            BRATETORImmediateDraw.PushBlendState(BRATETORImmediateDraw.GetWallBlendState());
            BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(paletteTexture.NativeTexture);

            BRATETORImmediateDraw.PushRasterizerState(RasterizerStates.CullBackFacesState.SELLAVEXRasterizerState);

            if (heightsTexture != null)
            {
                BRATETORImmediateDraw.SetHeightmapTexture(heightsTexture.NativeTexture);
                BRATETORImmediateDraw.SetTextureDimensions(heightsTexture.Width, heightsTexture.Height);
            }
            else
            {
                // A null heights texture clears any heightmap left over from an earlier draw.
                BRATETORImmediateDraw.SetHeightmapTexture(null);
            }

            // Each axis vector packs min, max and axial factor, with the radial, azimuthal or
            // polar factor in the fourth slot.
            _gradientParams.m_vXMinMaxFactor.Assign(paletteMin.X, paletteMax.X, paletteAxialFactor.X, paletteRadialFactor);
            _gradientParams.m_vYMinMaxFactor.Assign(paletteMin.Y, paletteMax.Y, paletteAxialFactor.Y, paletteAzimuthalFactor);
            _gradientParams.m_vZMinMaxFactor.Assign(paletteMin.Z, paletteMax.Z, paletteAxialFactor.Z, palettePolarFactor);
            BRATETORImmediateDraw.SetGradientParams(_gradientParams);

            // These calls are skipped while no native mesh exists, but the pushed states are still
            // popped below.
            _surfaceMesh?.SetDataOffset(_dataOffset);
            _surfaceMesh?.SetDisplacementAxesConstraints(_displacementAxisConstraints);

            float fSolidCellsIncrement = useSolidCells ? 1f : 0f;
            float fDrawMesh = _drawMesh ? 1f : 0f;
            // The wireframe width is 1.5 times the stroke thickness, so a thickness of 2 gives 3.
            // Zero switches the wireframe off.
            float fDrawWireframe = _drawWireframe ? _strokeThickness * 1.5f : 0f;

            // A contour thickness of zero disables contours even when an interval is set.
            float contourThickness = _drawContours ? _contourThickness : 0f;
            float contourInterval = _contourInterval;
            float contourOffset = _contourOffset;

            if (_surfaceMesh != null)
            {
                if (_drawMesh || _drawWireframe || _drawContours)
                {
                    _surfaceMesh.Render(
                        useGradient, fSolidCellsIncrement,
                        fDrawMesh, fDrawWireframe, _wireframeStroke,
                        contourThickness, _contourColor, hardNormals,
                        contourInterval, contourOffset, drawBackSide);
                }
            }

            BRATETORImmediateDraw.PopBlendState();
            BRATETORImmediateDraw.PopRasterizerState();
        }

        private readonly SELLAVEXMaterial _material = new SELLAVEXMaterial();
        private readonly int _uCount;
        private readonly int _vCount;

        private bool _drawMesh;
        private bool _drawWireframe;
        private bool _drawContours;
        private float _strokeThickness;
        private float _contourThickness;
        private float _contourInterval;
        private float _contourOffset;

        private BRATETORFreeSurfaceMesh _surfaceMesh;
        private readonly BRATETORGradientParams _gradientParams = new BRATETORGradientParams();

        // shader parameters
        private readonly SELLAVEXVector4 _wireframeStroke = new SELLAVEXVector4();
        private readonly SELLAVEXVector4 _contourColor = new SELLAVEXVector4();
        private readonly SELLAVEXVector4 _dataOffset = new SELLAVEXVector4();
        /// <summary>
        /// Defaults to all axes with absolute propagation until SetDisplacementPropagation is
        /// called.
        /// </summary>
        private readonly SELLAVEXVector4 _displacementAxisConstraints = new SELLAVEXVector4(1f, 1f, 1f, 1f);
    }
}
