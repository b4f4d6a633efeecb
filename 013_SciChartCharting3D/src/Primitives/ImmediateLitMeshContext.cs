/*
 * Opens a lit immediate-mode mesh batch in the given render mode and closes it on Dispose, with
 * vertex, colour, texture-coordinate, normal and selection-id calls in between. The shader held
 * from construction decides how the batch is closed: with one, a fixed material is set up first;
 * without one, the engine default material is used. Callers wrap it in a using block, one batch
 * per instance.
 */
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class ImmediateLitMeshContext : IImmediateLitMeshContext
    {
        private readonly SELLAVEXShaderEffect _shaderEffect;

        static ImmediateLitMeshContext()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Falls back to the engine's textured lit colour shader, so Dispose takes the
        /// fixed-material branch unless that call yields null.
        /// </summary>
        public ImmediateLitMeshContext(SELLAVEXRenderMode renderMode)
            : this(renderMode, BrateZaEngine3D.GetModelsTexturedLitColorShader(false))
        {
        }

        public ImmediateLitMeshContext(SELLAVEXRenderMode renderMode, SELLAVEXShaderEffect pShaderEffect)
        {
            _shaderEffect = pShaderEffect;
            BrateZaEngine3D.BeginLit((eSELLAVEXRenderMode)renderMode);
        }

        public void Dispose()
        {
            // The material and the white diffuse texture are set before EndLit so they are in
            // place when the batch ends; the material object stays alive until EndLit has
            // returned.
            if (_shaderEffect != null)
            {
                using (var materialData = new SELLAVEXMaterial())
                {
                    materialData.m_vDiffuseColor.Assign(1.0f, 1.0f, 1.0f, 1.0f);
                    materialData.m_vSpecularColor.Assign(0.24f, 0.2f, 0.22f, 1.0f);
                    materialData.m_vSpecularPowerBumpiness.Assign(1024, 1.0f);

                    BRATETORGlobalShaderConstants.SetMaterial(materialData);
                    BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(SELLAVEXTextureManager.GetInstance().GetWhite());

                    BrateZaEngine3D.EndLit(_shaderEffect);
                }
            }
            else
            {
                // With no shader, the white texture and the engine default material are set
                // instead of the fixed material, and EndLit runs without a shader argument.
                BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(SELLAVEXTextureManager.GetInstance().GetWhite());
                BrateZaEngine3D.SetDefaultMaterial();

                BrateZaEngine3D.EndLit();
            }
        }

        public void SetVertexColor(System.Windows.Media.Color color)
        {
            BrateZaEngine3D.LitColor4f(
                color.R*RHelpers.Byte2Float,
                color.G*RHelpers.Byte2Float,
                color.B*RHelpers.Byte2Float,
                color.A*RHelpers.Byte2Float);
        }

        public void SetVertexColor(uint colorArgb)
        {
            BrateZaEngine3D.LitColorARGB(colorArgb);
        }

        public void SetVertex3(float x, float y, float z)
        {
            BrateZaEngine3D.LitVertex3f(x, y, z);
        }

        public void SetVertex3(Vector3 vector)
        {
            BrateZaEngine3D.LitVertex3f(vector.X, vector.Y, vector.Z);
        }

        public void TexCoord2(float u, float v)
        {
            BrateZaEngine3D.LitTexCoord2f(u, v);
        }

        public void Normal3(float nx, float ny, float nz)
        {
            BrateZaEngine3D.LitNormal3f(nx, ny, nz);
        }

        public void SetSelectionId(ulong selectionId)
        {
            BrateZaEngine3D.LitMeshSelectionColor(selectionId);
        }
    }
}
