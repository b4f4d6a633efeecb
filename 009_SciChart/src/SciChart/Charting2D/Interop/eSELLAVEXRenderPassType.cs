/*
 * Render pass kinds with explicit values that run without gaps from UNKNOWN 0 to
 * TERRAINPAINT_SELECTION 17. A default-initialised value is UNKNOWN, and editing a number changes
 * what that pass value means.
 */
#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    public enum eSELLAVEXRenderPassType
    {
        SELLAVEX_PASS_UNKNOWN = 0,
        SELLAVEX_PASS_SHADOW = 1,
        SELLAVEX_PASS_DEPTH = 2,
        SELLAVEX_PASS_FORWARD = 3,
        SELLAVEX_PASS_DEFEREDLIGHTING = 4,
        SELLAVEX_PASS_SKYBOX = 5,
        SELLAVEX_PASS_DEBUGDRAW = 6,
        SELLAVEX_PASS_ALPHA = 7,
        SELLAVEX_PASS_GBUFFER = 8,
        SELLAVEX_PASS_INTERFACE = 9,
        SELLAVEX_PASS_POSTPROCESSING = 10,
        SELLAVEX_PASS_SSAO = 11,
        SELLAVEX_PASS_SELECTION = 12,
        SELLAVEX_PASS_ANTIALIAS = 13,
        SELLAVEX_PASS_PARTICLESRENDER = 14,
        SELLAVEX_PASS_PARTICLESCOMBINE = 15,
        SELLAVEX_PASS_TERRAINPAINT_COLOR = 16,
        SELLAVEX_PASS_TERRAINPAINT_SELECTION = 17,
    }
}
