/*
 * Renderer back ends numbered implicitly after UNDEFINED 0: D3D11 is 1, GL 4, METAL 7, VULKAN 8
 * and D3D12 9.
 */
#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    //
    // Enumerates rendering modes supported by the library
    //
    public enum eSELLAVEXRendererType
    {
        SELLAVEX_RENDERER_TYPE_UNDEFINED = 0,

        // Recommended modes
        SELLAVEX_RENDERER_TYPE_D3D11,
        SELLAVEX_RENDERER_TYPE_D3D11_LEVEL10,
        SELLAVEX_RENDERER_TYPE_D3D9,
        SELLAVEX_RENDERER_TYPE_GL,
        SELLAVEX_RENDERER_TYPE_GLES2,
        SELLAVEX_RENDERER_TYPE_GLES3,
        SELLAVEX_RENDERER_TYPE_METAL,
        SELLAVEX_RENDERER_TYPE_VULKAN,
        SELLAVEX_RENDERER_TYPE_D3D12,

        /// <summary>
        /// Equals int.MaxValue and names no renderer.
        /// </summary>
        SELLAVEX_RENDERER_TYPE_FORCE_DWORD = 0x7fffffff
    }
}
