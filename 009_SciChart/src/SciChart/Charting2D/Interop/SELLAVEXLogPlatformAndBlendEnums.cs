/*
 * Declares int-backed enums for log message kinds, target platforms, blend factors, blend
 * operations and colour write masks. The log and platform enums reserve 0 for Undefined, so a
 * default-initialised value reads as Undefined. The blend enums start at 1, so their default value
 * 0 matches no named member.
 */
#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Specifies the type of message passed to the SELLAVEX interop layer from a native logging flow.
    /// </summary>
    public enum eSELLAVEXLogType
    {
        /// <summary>
        /// Later members are numbered implicitly: Info 1, Warning 2, Error 3, Debug 4.
        /// </summary>
        Undefined = 0,
        Info,
        Warning,
        Error,
        Debug,
    }

    public enum eSELLAVEXPlatform
    {
        /// <summary>
        /// Numbered implicitly from Windows 1 up to Web 6.
        /// </summary>
        Undefined = 0,
        Windows,
        Mac,
        Linux,
        Android,
        iOS,
        Web,
    }

    public enum eSELLAVEXBlend
    {
        /// <summary>
        /// Numbering starts at 1, and 12 and 13 are skipped. SELLAVEX_BLEND_END is 20.
        /// </summary>
        SELLAVEX_BLEND_ZERO = 1,
        SELLAVEX_BLEND_ONE = 2,
        SELLAVEX_BLEND_SRC_COLOR = 3,
        SELLAVEX_BLEND_INV_SRC_COLOR = 4,
        SELLAVEX_BLEND_SRC_ALPHA = 5,
        SELLAVEX_BLEND_INV_SRC_ALPHA = 6,
        SELLAVEX_BLEND_DEST_ALPHA = 7,
        SELLAVEX_BLEND_INV_DEST_ALPHA = 8,
        SELLAVEX_BLEND_DEST_COLOR = 9,
        SELLAVEX_BLEND_INV_DEST_COLOR = 10,
        SELLAVEX_BLEND_SRC_ALPHA_SAT = 11,
        SELLAVEX_BLEND_BLEND_FACTOR = 14,
        SELLAVEX_BLEND_INV_BLEND_FACTOR = 15,
        SELLAVEX_BLEND_SRC1_COLOR = 16,
        SELLAVEX_BLEND_INV_SRC1_COLOR = 17,
        SELLAVEX_BLEND_SRC1_ALPHA = 18,
        SELLAVEX_BLEND_INV_SRC1_ALPHA = 19,
        SELLAVEX_BLEND_END = 20
    }

    public enum eSELLAVEXBlendOp
    {
        /// <summary>
        /// Starts at 1. SELLAVEX_BLEND_OP_END is 6, one past MAX.
        /// </summary>
        SELLAVEX_BLEND_OP_ADD = 1,
        SELLAVEX_BLEND_OP_SUBTRACT = 2,
        SELLAVEX_BLEND_OP_REV_SUBTRACT = 3,
        SELLAVEX_BLEND_OP_MIN = 4,
        SELLAVEX_BLEND_OP_MAX = 5,
        SELLAVEX_BLEND_OP_END = 6,
    }

    public enum SELLAVEXColorWriteEnable
    {
        /// <summary>
        /// Each channel is its own bit, so masks combine with OR. ALL is 1 | 2 | 4 | 8 = 15, and
        /// RED | ALPHA gives 9.
        /// </summary>
        SELLAVEX_COLOR_WRITE_ENABLE_RED = 1,
        SELLAVEX_COLOR_WRITE_ENABLE_GREEN = 2,
        SELLAVEX_COLOR_WRITE_ENABLE_BLUE = 4,
        SELLAVEX_COLOR_WRITE_ENABLE_ALPHA = 8,
        SELLAVEX_COLOR_WRITE_ENABLE_ALL = 15,
    }
}
