namespace SciChart.Charting3D.Primitives
{
    using System;
    using System.Windows.Media;

    using SciChart.Charting3D.Extensions;
    using SciChart.Charting3D.Interop;
    using SciChart.Core.Extensions;
    using SciChart.Core.Framework;

    public class UniformMesh: DisposableBase
    {
        #region Private Fields
        private int m_width;
        
        private int m_height;

        private bool drawSkirt;

        private bool drawMesh;

        private bool drawWireframe;

        private Color wireframeStroke;

        private float wireframeThickness;

        private BRATETORGridMesh bratetorUniformGridMesh;

        private float meshXSize; // mesh total X size in 3D world units

        private float meshZSize; // mesh total Z size in 3D world units
        #endregion Private Fields

        #region Construtor
        static UniformMesh()
        {
            // Native libraries must be loaded before any BRATETOR type is constructed by an instance.
            BRATETORDllLoader.InitNativeLibs();
        }

        public UniformMesh(int width, int height, float xSize, float zSize)
        {
            // Dimensions of 1 are accepted; only values below 1 are rejected, despite the message.
            if (width < 1 || height < 1)
            {
                throw new InvalidOperationException("UniformMesh Width and Height must be greater than 1");
            }
            this.m_width = width;
            this.m_height = height;
            meshXSize = xSize;
            meshZSize = zSize;
        }
        #endregion Construtor

        #region Protected Functionality
        protected override void Dispose(bool disposing)
        {
            if (this.bratetorUniformGridMesh != null)
            {
                this.bratetorUniformGridMesh.Dispose();
            }
        }
        #endregion Protected Functionality

        #region Public Functionality
        /// <summary>
        /// Gets the width of the mesh in X direction in vertices
        /// </summary>
        public int Width
        {
            get { return m_width; }
        }

        /// <summary>
        /// Gets the height of the mesh in Z direction in vertices
        /// </summary>
        public int Height
        {
            get { return m_height; }
        }

        /// <summary>
        /// Prepares the mesh for next draw operation
        /// </summary>
        /// <param name="wireframeStroke">The current wireframe stroke color</param>
        /// <param name="strokeThickness">The thickness for the wireframe stroke in 3D units</param>
        /// <param name="drawSkirt">Whether to draw the skirt (outer edge of heightmap)</param>
        /// <param name="drawMesh">Whether to draw the heightmap (surface mesh)</param>
        /// <param name="drawWireframe">Whether to draw the wireframe (triangle edges)</param>
        public void Update(Color wireframeStroke, float strokeThickness, bool drawSkirt, bool drawMesh, bool drawWireframe)
        {
            // The native mesh is created lazily on first need and then reused; width, height and
            // world size are fixed at that point.
            bool needsCreate = (drawMesh || drawWireframe) && this.bratetorUniformGridMesh == null;
            if (needsCreate)
            {
                bratetorUniformGridMesh = new BRATETORGridMesh(m_width, m_height, meshXSize, meshZSize, strokeThickness, wireframeStroke.ToSellavexVector4());
            }

            this.drawSkirt = drawSkirt;
            this.drawMesh = drawMesh;
            this.drawWireframe = drawWireframe;
            // Rebuilding the wireframe is skipped while it is hidden, so a stroke change made
            // while hidden applies on the next visible Update.
            bool needsRecreateWireframe = drawWireframe && (this.wireframeStroke != wireframeStroke || this.wireframeThickness != strokeThickness);
            if (needsRecreateWireframe)
            {
                bratetorUniformGridMesh.RecreateWireframeMesh(strokeThickness, wireframeStroke.ToSellavexVector4());
                this.wireframeStroke = wireframeStroke;
                this.wireframeThickness = strokeThickness;
            }
        }

        /// <summary>
        /// Draws the mesh, there must be a prior call to <see cref="Update"/> before Draw is called
        /// </summary>
        /// <param name="heightsTexture">A texture containing row-major y-coordinates (or heights) to apply to the surface mesh. RGBA32 format. Cannot be null</param>
        /// <param name="paletteTexture">A color-palette texture to apply to the surface mesh when GradientPalette is active and UseTextureColor is false</param>
        /// <param name="paletteMin">Scale minimum of the color palette texture.</param>
        /// <param name="paletteMax">Scale maximum of the color palette texture.</param>
        /// <param name="opacity">The opacity to apply to the mesh as a whole</param>
        /// <param name="useGradient">Whether to use GradientPalette or TexturePalette to color the surface mesh</param>
        /// <param name="useSolidCells">Whether to use cell or vertex colors. Specifies that neighboring vertices share the same color for cells. Otherwise all vertices may have different colors</param>
        /// <param name="heightScale">The scale applied to the heights of the mesh.</param>
        /// <param name="meshOffsets">If the texture contains oblique angles, offsets can be applied to improve the heights</param>
        public void Draw(Texture2D heightsTexture, Texture2D paletteTexture, float paletteMin, float paletteMax, float opacity, bool useGradient, bool useSolidCells, float heightScale, MeshOffsets meshOffsets)
        {
            if (heightsTexture == null)
            {
                throw new ArgumentNullException("heightsTexture");
            }
            if (heightsTexture.NativeTexture == null)
            {
                throw new ArgumentException("heightsTexture has not yet been initialized. Please call Texture2D.WritePixels to initialize");
            }

            // Native vectors are disposed right after the uniforms are set; the renderer receives
            // them during these calls.
            using (SELLAVEXVector4 meshSize = new SELLAVEXVector4(meshXSize, meshZSize, 0, 0)) // xz in WorldCoords = mesh world size
            using (SELLAVEXVector4 vGradMinMax = new SELLAVEXVector4(paletteMin, paletteMax, 0, 0))
            using (SELLAVEXVector2 offsets = new SELLAVEXVector2(0.5f / heightsTexture.Width, 0.5f / heightsTexture.Height))
            using (SELLAVEXVector4 coords = new SELLAVEXVector4(offsets.x, offsets.y, 1.0f - offsets.x, 1.0f - offsets.y))
            {
                // set uniforms
                BRATETORImmediateDraw.SetGradientMinMax(vGradMinMax);
                BRATETORImmediateDraw.SetHeightmapMeshSize(meshSize);
                // paletteTexture is dereferenced without a null check, so it must be supplied even
                // when the gradient is not used.
                BRATETORImmediateDraw.SetGradientTexture(paletteTexture.NativeTexture);
                BRATETORImmediateDraw.SetHeightmapTexture(heightsTexture.NativeTexture);
                BRATETORImmediateDraw.SetTextureDimensions(coords);
            }

            // Perform the drawing of the mesh and/or wireframe mesh
            SELLAVEXVector4 scale_offset = new SELLAVEXVector4(meshOffsets.fScaleX, meshOffsets.fScaleZ, meshOffsets.fOffsetX, meshOffsets.fOffsetZ);
            {
                bool meshDataChanged = true;
                if (meshDataChanged && bratetorUniformGridMesh != null)
                {
                    // Skipped if Update never created the mesh (both mesh
                    // and wireframe off).
                    bratetorUniformGridMesh.SetDataScaleOffset(scale_offset);
                }

                // Set per draw uniforms
                BRATETORImmediateDraw.SetHeightmapHeightsScaleAndOffset(heightScale, 0.0f);

                using (SELLAVEXMaterial _material = new SELLAVEXMaterial())
                {
                    _material.m_vDiffuseColor.a = opacity;
                    BRATETORGlobalShaderConstants.SetMaterial(_material);
                    // The wall blend state applies only to the surface; it is popped before the
                    // wireframe renders.
                    BRATETORImmediateDraw.PushBlendState(BRATETORImmediateDraw.GetWallBlendState());

                    if (useGradient == false)
                    {
                        // Use the palette texture supplied to this method
                        BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(paletteTexture.NativeTexture);
                    }

                    if (bratetorUniformGridMesh != null && this.drawMesh)
                    {
                        bratetorUniformGridMesh.Render(drawSkirt, useGradient, useSolidCells);
                    }

                    BRATETORImmediateDraw.PopBlendState();

                    if (bratetorUniformGridMesh != null && this.drawWireframe)
                    {
                        // Depth testing is disabled so the wireframe draws over the surface it
                        // sits on.
                        BRATETORImmediateDraw.PushDepthStencilState(BRATETORDepthStencilStates.GetDepthTestDisabledState());
                        bratetorUniformGridMesh.RenderWireframe();
                        BRATETORImmediateDraw.PopDepthStencilState();
                    }
                }
            }
        }
        #endregion Public Functionality
    }
}
