/*
 * Reads and combines single byte pixels, and fills or combines horizontal and vertical spans using
 * a byte buffer, offset and length.
 */
namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal interface IAlphaMask
    {
        byte GetPixel(int x, int y);
        byte CombinePixel(int x, int y, byte value);
        void FillHorizontalSpan(int x, int y, byte[] buffer, int offset, int length);
        void CombineHorizontalSpan(int x, int y, byte[] buffer, int offset, int length);
        void CombineHorizontalSpanFullCover(int x, int y, byte[] buffer, int offset, int length);
        void FillVerticalSpan(int x, int y, byte[] buffer, int offset, int length);
        void CombineVerticalSpan(int x, int y, byte[] buffer, int offset, int length);
    }
}
