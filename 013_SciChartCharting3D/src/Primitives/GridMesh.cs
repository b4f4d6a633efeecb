using System;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Core.Extensions;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Framework;
using Color = System.Windows.Media.Color;

namespace SciChart.Charting3D.Primitives
{
    public class GridMesh : DisposableBase
    {
        static GridMesh()
        {
            // Must initialize the platform specifics to open the binary and use the header exports
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Constructs a new instance of <see cref="GridMesh"/>
        /// </summary>
        /// <param name="width">Number of X positions</param>
        /// <param name="height">Number of Z positions</param>
        /// <param name="xSize">The size in units to draw the X axis grid</param>
        /// <param name="zSize">The size in units to draw the Z axis grid</param>
        /// <exception cref="InvalidOperationException">if width or height are zero</exception>
        /// <exception cref="ArgumentOutOfRangeException">if width or height are beyond the maximum point limit</exception>
        public GridMesh(int width, int height, float xSize, float zSize)
        {
            // A width or height of 0 is rejected here, although the message says "greater than 1";
            // the value 1 itself is accepted.
            if (width < 1 || height < 1)
            {
                throw new InvalidOperationException("GridMesh Width and Height must be greater than 1");
            }

            // The limit comes from the native library, which is why GetMaxPointsSize loads it
            // first.
            if (width > GetMaxPointsSize())
            {
                throw new ArgumentOutOfRangeException("width", "Width is beyond the maximum point limit. Use GetMaxPointsSize() method to determine the limit.");
            }

            if (height > GetMaxPointsSize())
            {
                throw new ArgumentOutOfRangeException("height", "Height is beyond the maximum point limit. Use GetMaxPointsSize() method to determine the limit.");
            }

            _width = width;
            _height = height;
            _xSize = xSize;
            _zSize = zSize;
        }

        protected override void Dispose(bool disposing)
        {
            _gridMesh.SafeDispose();
        }

        /// <summary>
        /// Gets the width of the grid mesh
        /// </summary>
        public int Width
        {
            get
            {
                return _width;
            }
        }

        /// <summary>
        /// Gets the height of the grid mesh
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }
        }

        /// <summary>
        /// Sets the clip plane at the specified index in the clip plane collection
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="index"></param>
        public void SetClipPlane(Plane plane, int index)
        {
            _gridMesh.SetClipPlane(plane, index);
        }

        /// <summary>
        /// Updates the D3D11 model when updated via immediate graphics methods
        /// </summary>
        public void Update(Color wireframeStroke, float strokeThickness, bool drawSkirt, bool drawMesh, bool drawWireframe, bool drawContours, float contourThickness, float contourInterval, float contourOffset, Color contourColor)
        {
            // The native grid is created once, when the mesh or wireframe is first enabled, using
            // the stroke thickness and colour from that call. Enabling contours alone does not
            // create it.
            var needsUpdate = (drawMesh || drawWireframe) && _gridMesh == null;
            
            var wireFrameStrokeVector4 = wireframeStroke.ToSellavexVector4();

            try
            {
                if (needsUpdate)
                {
                    _gridMesh = new BRATETORGridMesh(_width, _height, _xSize, _zSize, strokeThickness, wireFrameStrokeVector4);
                }

                // The draw flags and colours are stored on every call and read by Draw, even when
                // the grid already exists.
                _drawSkirt = drawSkirt;
                _drawMesh = drawMesh;
                _drawWireframe = drawWireframe;
                _wireframeStroke = wireframeStroke;
                _strokeThickness = strokeThickness;
                _drawContours = drawContours;
                _contourThickness = contourThickness;
                _contourInterval = contourInterval;
                _contourOffset = contourOffset;
                _contourColor = contourColor;
            }
            finally
            {
                // The temporary native colour vector is released even if creating the grid throws.
                if (wireFrameStrokeVector4 != null)
                {
                    wireFrameStrokeVector4.Dispose();
                }
            }
        }

        public void UpdateMeshCellsColors(IRenderableSeries3D series)
        {
            var provider = ((BaseRenderableSeries3D)series).PaletteProvider as ISurfaceMeshPaletteProvider3D;
            if (provider != null)
            {
                for (int u = 0; u < _width; u++)
                {
                    for (int v = 0; v < _height; v++)
                    {
                        var color = provider.OverrideCellColor(series, u, v);

                        // A null colour means no override. A colour that converts to 0 is moved to
                        // 0x01010101 so it still counts as an override.
                        var colorArgb = 0x00000000u;
                        if (color != null)
                        {
                            colorArgb = ((Color)color).ToArgb();
                            if (colorArgb == 0x00000000u)
                            {
                                colorArgb = 0x01010101u;
                            }
                        }
                        // This throws if Update has not yet created the grid.
                        _gridMesh.SetCellColorOverride((uint)u, (uint)v, colorArgb);
                    }
                }
                // The cell overrides take effect only after the mask texture is rebuilt here.
                _gridMesh.UpdateCellInfoMaskTexture();
            }
        }

        /// <summary>
        /// Draws the grid mesh after setting parameters
        /// </summary>
        /// <param name="heightsTexture">The Heights map as a Texture2D. These are Y=Height values of the surface mesh 
        /// in texture format</param>
        /// <param name="offsetsTexture">The Offsets map as a Texture2D. These are X and Z=Depth offsets of the surface mesh 
        /// in texture format. This is how the mesh is able to plot overlapping Y points at the same X. 
        /// Each pixel contains floating point data packed into 4 bytes </param>
        /// <param name="paletteTexture">An optional texture map to use to color the surface mesh based on Height values</param>
        /// <param name="paletteMin">Sets the minimum Y value for color map calculations. Each value below this number will be clipped to 0.0 in texture U coords</param>
        /// <param name="paletteMax">Sets the maximum Y value for color map calculations. Each value above this number will be clipped to 1.0 in texture U coords</param>
        /// <param name="opacity">The overall opacity of the surface mesh. Can be 0-1.0 </param>
        /// <param name="shininess">The overall shininess of the surface mesh. Can be 0-1.0</param>
        /// <param name="useGradient">Sets whether or not a gradient is used to color the surface</param>
        /// <param name="useSolidCells">Sets whether or not to color the surface using solid cells or interpolate the color.
        /// Terrain-like objects may look better with useGradient=true. 
        /// Spectrogram like data, or data with big discontinuities will look better with useSolidCells = true </param>
        /// <param name="heightScale">Sets the surface height scale (exaggeration)</param>
        /// <param name="yOffset">Sets the Y offset of the surface vertically in the chart</param>
        /// <param name="hardNormals">When set to 1, uses flat shading for each cell. Otherwise uses Phong Shading</param>
        /// <param name="lightingAmount">When set to 0.0 disables lighting</param>
        /// <param name="meshOffsets">When using heavily gridded data, collisions of vertices can cause rendering artifacts. 
        /// To avoid that an offset/scale is specified to move geometry slightly away offset = 0.0, scale = 0.98 is a good default</param>
        public void Draw(Texture2D heightsTexture, Texture2D offsetsTexture, Texture2D paletteTexture,
                            float paletteMin, float paletteMax, float opacity, float shininess, bool useGradient, bool useSolidCells,
                            float heightScale, float yOffset, float hardNormals, float lightingAmount, MeshOffsets meshOffsets)
        {
            if (heightsTexture == null)
            {
                throw new ArgumentNullException("heightsTexture");
            }

            // The heights texture must have its native texture created, for example by
            // WritePixels, before the heightmap can be bound.
            if (heightsTexture.NativeTexture == null)
            {
                throw new ArgumentException("heightsTexture has not yet been initialized. Please call Texture2D.WritePixels to initialize");
            }

            // First set the mesh parameters
            BRATETORImmediateDraw.SetGradientYMinMax(paletteMin, paletteMax);
            // All the heightmap and gradient constants are set before Render, because the draw
            // call reads them from the global immediate-draw state.
            BRATETORImmediateDraw.SetHeightmapMeshSize(_xSize, _zSize);
            BRATETORImmediateDraw.SetHeightmapTexture(heightsTexture.NativeTexture);
            BRATETORImmediateDraw.SetHeightmapOffsetsTexture(offsetsTexture.NativeTexture);
            BRATETORImmediateDraw.SetTextureDimensions(heightsTexture.Width, heightsTexture.Height);

            // The components are ordered scale X, scale Z, offset X, offset Z.
            var scaleOffset = new SELLAVEXVector4(meshOffsets.fScaleX, meshOffsets.fScaleZ, meshOffsets.fOffsetX, meshOffsets.fOffsetZ);
            if (_gridMesh != null)
            {
                _gridMesh.SetDataScaleOffset(scaleOffset);
            }

            BRATETORImmediateDraw.SetHeightmapHeightsScaleAndOffset(heightScale, yOffset);

            using (var material = new SELLAVEXMaterial())
            {
                material.m_vDiffuseColor.a = opacity;
                material.m_vSpecularColor.r = shininess;
                material.m_vSpecularColor.g = shininess;
                material.m_vSpecularColor.b = shininess;
                BRATETORGlobalShaderConstants.SetMaterial(material);

                BRATETORImmediateDraw.PushBlendState(BRATETORImmediateDraw.GetWallBlendState());
                BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(paletteTexture.NativeTexture);

                float fSolidCellsIncrement = useSolidCells ? 1 : 0f;
                float fDrawMesh = _drawMesh ? 1 : 0f;
                // The wireframe value is the thickness scaled by 1.5, or 0 when the wireframe is
                // off. For example, a stroke of 2 is sent as 3.
                float fDrawWireframe = _drawWireframe ? _strokeThickness * 1.5f : 0f;

                float contourThickness = _drawContours ? _contourThickness : 0f;
                float contourInterval = _contourInterval;
                float contourOffset = _contourOffset;

                // With no grid created yet, Draw sets the state and pops the blend without
                // rendering anything.
                if (_gridMesh != null)
                {
                    if (_drawMesh || _drawWireframe || _drawContours)
                    {
                        using (var sellavexWireFrameColor = _wireframeStroke.ToSellavexVector4())
                        using (var sellavexContourColor = _contourColor.ToSellavexVector4())
                        {
                            _gridMesh.Render(_drawSkirt, useGradient, fSolidCellsIncrement, fDrawMesh, fDrawWireframe, sellavexWireFrameColor, contourThickness, sellavexContourColor, hardNormals, contourInterval, contourOffset, lightingAmount);
                        }
                    }
                }

                BRATETORImmediateDraw.PopBlendState();
            }
        }

        /// <summary>
        /// Gets the maximum allowed value in for GridMesh Width or Height in this build
        /// </summary>
        /// <returns></returns>
        public static int GetMaxPointsSize()
        {
            // The native library is loaded first because this static method may run before any
            // GridMesh static constructor has.
            BRATETORDllLoader.InitNativeLibs();
            return BRATETORGridMesh.GetMaxPointsSize();
        }

        private readonly int _width;
        private readonly int _height;
        private readonly float _xSize;
        private readonly float _zSize;

        private bool _drawSkirt;
        private bool _drawMesh;
        private bool _drawWireframe;
        private bool _drawContours;
        private Color _wireframeStroke;
        private float _strokeThickness;
        private float _contourThickness;
        private float _contourInterval;
        private float _contourOffset;
        private Color _contourColor;

        private BRATETORGridMesh _gridMesh;
    }
}
