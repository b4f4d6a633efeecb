/*
 * Records a lit mesh through the engine's static immediate-mode calls and then draws it. The
 * constructor opens the recording with BeginLit, the vertex, colour and texture-coordinate setters
 * feed it, and Freeze closes it. Texture and opacity are kept in fields and read only when
 * drawing, so they can still change after Freeze.
 */
namespace SciChart.Charting3D.Visuals.Primitives
{
    using System;
    using System.Windows.Media;
    using SciChart.Charting3D.Extensions;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Primitives;
    using SciChart.Core.Extensions;

    /// <summary>
    /// A lit, textured mesh of triangles (or a triangle strip) recorded through the engine's
    /// immediate mode; Freeze ends the recording, and Draw draws the frozen mesh.
    /// </summary>
    public class SolidMesh : ISolidMesh
    {
        private BRATETORSolidMesh _mesh;
        private Texture2D _texture;
        private float _opacity = 1f;

        /// <summary>
        /// Loads the native libraries once, before the first instance makes an engine call.
        /// </summary>
        static SolidMesh()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        public SolidMesh(bool isTriangleStrips)
        {
            BrateZaEngine3D.BeginLit(isTriangleStrips ? eSELLAVEXRenderMode.SELLAVEX_RENDERMODE_TRIANGLESTRIP : eSELLAVEXRenderMode.SELLAVEX_RENDERMODE_TRIANGLES);
        }

        public void SetVertexColor(Color color)
        {
            SetVertexColor(color.ToArgb());
        }

        public void SetVertexColor(uint colorArgb)
        {
            ThrowWhenFrozen();
            BrateZaEngine3D.LitColorARGB(colorArgb);
        }

        public void SetVertex3(float x, float y, float z)
        {
            ThrowWhenFrozen();
            BrateZaEngine3D.LitVertex3f(x, y, z);
        }

        public void SetVertex3(Vector3 xyzVector)
        {
            SetVertex3(xyzVector.X, xyzVector.Y, xyzVector.Z);
        }

        public void SetVertex4(float x, float y, float z, float w)
        {
            ThrowWhenFrozen();
            BrateZaEngine3D.LitVertex4f(x, y, z, w);
        }

        public void SetTextureCoord(float u, float v)
        {
            ThrowWhenFrozen();
            BrateZaEngine3D.LitTexCoord2f(u, v);
        }

        public void SetTexture(Texture2D texture)
        {
            _texture = texture;
        }

        public void SetSelectionId(ulong selectionId)
        {
            BrateZaEngine3D.LitMeshSelectionColor(selectionId);
        }

        public void SetOpacity(float opacity)
        {
            _opacity = opacity;
        }

        public void Freeze()
        {
            // Whatever was recorded since BeginLit becomes the native mesh, and a non-null _mesh
            // is the frozen state that ThrowWhenFrozen and Draw test.
            _mesh = BrateZaEngine3D.CreateSolidLitMesh();
        }

        public void Draw()
        {
            Draw(BrateZaEngine3D.GetModelsTexturedLitColorShader(false));
        }

        public void Draw(SELLAVEXShaderEffect shader)
        {
            if (_mesh == null)
            {
                throw new InvalidOperationException("Must call SolidMesh.Freeze() to complete the vertices before calling Draw()");
            }

            using (var material = new SELLAVEXMaterial())
            {
                // Opacity goes to the engine as the alpha of the material's diffuse colour on
                // every draw, so the default of 1 draws the mesh opaque.
                material.m_vDiffuseColor.a = _opacity;
                BRATETORGlobalShaderConstants.SetMaterial(material);
                // With no texture set, the engine's white texture is bound instead, so the mesh is
                // never drawn with whatever diffuse texture was bound before.
                BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(_texture != null ? _texture.NativeTexture : SELLAVEXTextureManager.GetInstance().GetWhite());
                _mesh.Render(shader);
            }
        }

        public void Dispose()
        {
            // _mesh goes back to null here, so Draw throws again just as it did before Freeze.
            _mesh.SafeDispose();
            _mesh = null;
        }

        private void ThrowWhenFrozen()
        {
            if (_mesh != null)
            {
                throw new InvalidOperationException("This instance is frozen and no further modifications may be made");
            }
        }
    }
}
