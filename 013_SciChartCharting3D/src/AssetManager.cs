/*
 * Looks up the engine's built-in template textures and meshes, wrapping each texture in a
 * Texture2D.
 */
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D
{
    public static class AssetManager
    {   
        public static Texture2D GetTexture(SciChartTextureTemplate texture)
        {
            // The cast converts by underlying numeric value, so members of both enums must share
            // values.
            var nativeTexture = BrateZaEngine3D.GetTemplateTexture((eBRATETORTexture)texture);
            return new Texture2D(nativeTexture, true);
        }
        
        public static SELLAVEXIndexedMesh GetMesh(SciChartMeshTemplate mesh)
        {
            return BrateZaEngine3D.GetTemplateMesh((eBRATETORMesh)mesh);
        }
    }
    
}
