/*
 * A uint-backed drawing mode that starts at TRIANGLES = 1, each later member one higher, so
 * LINESTRIP_ADJ is 10 and MAX is 11.
 */
#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    //
    // Drawing modes used by rendering functions (eg when drawing geometry)
    //
    public enum eSELLAVEXRenderMode : uint
    {
        SELLAVEX_RENDERMODE_TRIANGLES = 1U,
        SELLAVEX_RENDERMODE_TRIANGLEFAN,
        SELLAVEX_RENDERMODE_TRIANGLESTRIP,
        SELLAVEX_RENDERMODE_LINESTRIP,
        SELLAVEX_RENDERMODE_LINELIST,
        SELLAVEX_RENDERMODE_POINTS,
        SELLAVEX_RENDERMODE_LINEPATCHLIST,
        SELLAVEX_RENDERMODE_TRIPATCHLIST,
        SELLAVEX_RENDERMODE_QUADPATCHLIST,
        SELLAVEX_RENDERMODE_LINESTRIP_ADJ,
        /// <summary>
        /// MAX is one past the last real mode.
        /// </summary>
        SELLAVEX_RENDERMODE_MAX,
        /// <summary>
        /// Equals uint.MaxValue, the largest value the uint base type allows.
        /// </summary>
        SELLAVEX_RENDERMODE_FORCE32BITS = 0xffffffffU
    }
}
