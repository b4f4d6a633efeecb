/*
 * Unlit counterpart of the lit mesh context: the constructor begins a batch in the given render
 * mode and stores a shader, the vertex, colour and texture-coordinate calls feed the batch, and
 * Dispose ends it with that stored shader. Used in a using block, one batch per instance.
 */
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class ImmediateMeshContext : IImmediateMeshContext
    {
        private readonly SELLAVEXShaderEffect _shaderEffect;

        static ImmediateMeshContext()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Without a shader argument, the textured lit colour shader is fetched here and kept for
        /// End.
        /// </summary>
        public ImmediateMeshContext(SELLAVEXRenderMode renderMode)
        {
            _shaderEffect = BrateZaEngine3D.GetModelsTexturedLitColorShader(false);
            BrateZaEngine3D.Begin((eSELLAVEXRenderMode)renderMode);
        }

        public ImmediateMeshContext(SELLAVEXRenderMode renderMode, SELLAVEXShaderEffect pShaderEffect)
        {
            _shaderEffect = pShaderEffect;
            BrateZaEngine3D.Begin((eSELLAVEXRenderMode)renderMode);
        }

        public void Dispose()
        {
            // Dispose always sets the white diffuse texture and the default material, then passes
            // the stored shader, whichever constructor chose it, to End.
            BRATETORGlobalShaderConstants.GetDiffuseTexture().SetTexture(SELLAVEXTextureManager.GetInstance().GetWhite());
            BrateZaEngine3D.SetDefaultMaterial();

            BrateZaEngine3D.End(_shaderEffect);
        }

        public void SetVertexColor(System.Windows.Media.Color color)
        {
            BrateZaEngine3D.Color4f(
                color.R*RHelpers.Byte2Float,
                color.G*RHelpers.Byte2Float,
                color.B*RHelpers.Byte2Float,
                color.A*RHelpers.Byte2Float);
        }

        public void SetVertexColor(uint colorArgb)
        {
            BrateZaEngine3D.ColorARGB(colorArgb);
        }

        public void SetVertex3(float x, float y, float z)
        {
            BrateZaEngine3D.Vertex3f(x, y, z);
        }

        public void SetVertex3(Vector3 vector)
        {
            BrateZaEngine3D.Vertex3f(vector.X, vector.Y, vector.Z);
        }

        public void TexCoord2(float u, float v)
        {
            BrateZaEngine3D.TexCoord2f(u, v);
        }
    }
}
