/*
 * Extends IPixelBuffer with byte storage. It exposes the pixel and row strides, a buffer offset
 * and the raw pixel array, and a swappable blender. It offers per-pixel color reads, writes and
 * blends, and copies to and from other byte buffers. It also provides copies and blends of solid
 * lines, solid spans with cover arrays, and color spans, each in a horizontal and a vertical form.
 */
using System;
using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal interface IBytePixelBuffer : IPixelBuffer
    {
        int GetPixelStride();
        int GetRowStride();
        /// <summary>
        /// The blender type here is IByteBlender, which is distinct from the IBytePixelBlender
        /// interface declared alongside.
        /// </summary>
        IByteBlender GetBlender();
        void SetBlender(IByteBlender newValue);
        int GetBufferOffset();
        byte[] GetPixelData();

        RDC GetColor(int x, int y);

        void CopyTo(int x, int y, byte[] buffer, int imageWidth);
        void CopyFrom(IBytePixelBuffer source);
        /// <summary>
        /// This overload takes a UCC source rectangle and a destination x, y, while the overload
        /// above takes only the source.
        /// </summary>
        void CopyFrom(IBytePixelBuffer source, UCC sourceRect, int x, int y);
        void SetColor(int x, int y, RDC value);
        void BlendColor(int x, int y, RDC color, byte cover);
        void CopyHorizontalLine(int x, int y, int length, RDC colorValue);
        void CopyVerticalLine(int x, int y, int length, RDC colorValue);
        /// <summary>
        /// The overloads here and at BlendSolidHorizontalSpan take a callback of two ints in place
        /// of a single RDC. The float buffer has no such overloads.
        /// </summary>
        void BlendHorizontalLine(int x, int y, int length, Func<int, int, RDC> colorProvider, byte cover);
        void BlendHorizontalLine(int x, int y, int length, RDC colorValue, byte cover);
        void BlendVerticalLine(int x, int y, int length, RDC colorValue, byte cover);
        void CopyHorizontalColorSpan(int x, int y, int length, RDC[] colorValue, int colorOffset);
        void CopyVerticalColorSpan(int x, int y, int length, RDC[] colorValue, int colorOffset);
        void BlendSolidHorizontalSpan(int x, int y, int length, Func<int, int, RDC> colorProvider, byte[] covers, int coverOffset);
        void BlendSolidHorizontalSpan(int x, int y, int length, RDC colorValue, byte[] covers, int coverOffset);
        void BlendSolidVerticalSpan(int x, int y, int length, RDC colorValue, byte[] covers, int coverOffset);
        void BlendHorizontalColorSpan(int x, int y, int length, RDC[] colors, int colorOffset, byte[] covers, int coverOffset, bool firstCoverForAll);
        void BlendVerticalColorSpan(int x, int y, int length, RDC[] colors, int colorOffset, byte[] covers, int coverOffset, bool firstCoverForAll);
    }
}
