/*
 * Three buffer-description enums: a plain usage value from 0 to 3, CPU access bits, and
 * miscellaneous bit flags that can be ORed together.
 */
namespace SciChart.Charting2D.Interop
{
    public enum SELLAVEXBufferUsage
    {
        Default = 0,
        Immutable = 1,
        Dynamic = 2,
        Staging = 3
    }

    public enum SELLAVEXBufferCPUAccessFlags
    {
        /// <summary>
        /// Both access values sit above bit 16, clear of the low bits, and Write | Read gives
        /// 0x30000.
        /// </summary>
        Write = 0x10000,
        Read = 0x20000
    }

    public enum SELLAVEXBufferMiscFlags
    {
        /// <summary>
        /// Every member is a single bit; some bits, such as 0x8, 0x400 and 0x10000, have no member.
        /// </summary>
        GenerateMips = 1,
        Shared = 0x2,
        TextureCube = 0x4,
        DrawIndirectArgs = 0x10,
        AllowRawViews = 0x20,
        Structured = 0x40,
        ResourceClamp = 0x80,
        SharedKeyedMutex = 0x100,
        GDICompatible = 0x200,
        SharedNthHandle = 0x800,
        RestrictedContent = 0x1000,
        RestrictSharedResource = 0x2000,
        RestrictSharedResourceDriver = 0x4000,
        Guarded = 0x8000,
        TilePool = 0x20000,
        Tiled = 0x40000,
        HWProtected = 0x80000
    }
}
