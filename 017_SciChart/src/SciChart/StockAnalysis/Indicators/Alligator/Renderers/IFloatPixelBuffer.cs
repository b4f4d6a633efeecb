using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Mirrors the byte buffer interface with float storage and QDC colors. It exposes strides, a
    /// buffer offset, the raw float array and a swappable IFloatBlender. It offers per-pixel
    /// access, copies between float buffers, and horizontal and vertical line and span operations.
    /// It has no callback-based blend overloads.
    /// </summary>
    internal interface IFloatPixelBuffer : IPixelBuffer
    {
        int GetPixelStride();
        int GetRowStride();
        IFloatBlender GetBlender();
        void SetBlender(IFloatBlender newValue);
        int GetBufferOffset();
        float[] GetPixelData();

        QDC GetColor(int x, int y);

        void CopyTo(int x, int y, float[] buffer, int imageWidth);
        void CopyFrom(IFloatPixelBuffer source);
        void CopyFrom(IFloatPixelBuffer source, UCC sourceRect, int x, int y);
        void SetColor(int x, int y, QDC value);
        /// <summary>
        /// Even though colors are QDC, the cover values here and in the span methods stay bytes.
        /// </summary>
        void BlendColor(int x, int y, QDC color, byte cover);
        void CopyHorizontalLine(int x, int y, int length, QDC colorValue);
        void CopyVerticalLine(int x, int y, int length, QDC colorValue);
        void BlendHorizontalLine(int x, int y, int length, QDC colorValue, byte cover);
        void BlendVerticalLine(int x, int y, int length, QDC colorValue, byte cover);
        void CopyHorizontalColorSpan(int x, int y, int length, QDC[] colorValue, int colorOffset);
        void CopyVerticalColorSpan(int x, int y, int length, QDC[] colorValue, int colorOffset);
        void BlendSolidHorizontalSpan(int x, int y, int length, QDC colorValue, byte[] covers, int coverOffset);
        void BlendSolidVerticalSpan(int x, int y, int length, QDC colorValue, byte[] covers, int coverOffset);
        void BlendHorizontalColorSpan(int x, int y, int length, QDC[] colors, int colorOffset, byte[] covers, int coverOffset, bool firstCoverForAll);
        void BlendVerticalColorSpan(int x, int y, int length, QDC[] colors, int colorOffset, byte[] covers, int coverOffset, bool firstCoverForAll);
    }
}
