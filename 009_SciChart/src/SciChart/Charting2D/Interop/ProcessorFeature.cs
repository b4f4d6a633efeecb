/*
 * Each feature has its own bit, so features combine with bitwise OR; bit 0x01 is unused.
 */
namespace SciChart.Charting2D.Interop
{
    public enum ProcessorFeature
    {
        NoInstructionSet = 0x00,
        SSE = 0x02,
        SSE2 = 0x04,
        SSE3 = 0x08,
        SSSE3 = 0x10,
        SSE4_1 = 0x20,
        SSE4_2 = 0x40,
        AVX = 0x100,
        AVX2 = 0x1000,
    }
}
