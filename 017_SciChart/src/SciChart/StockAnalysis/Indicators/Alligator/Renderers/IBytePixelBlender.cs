/*
 * Reads and writes packed pixels of PixelSize bytes in a byte buffer at a given offset. It offers
 * a single read, copies of one RDC value or of an array of values, and blends that take no cover,
 * one cover byte for the whole count, or a cover array with its own offset.
 */
using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal interface IBytePixelBlender
    {
        int PixelSize { get; }
        RDC GetPixel(byte[] buffer, int offset);
        void CopyPixels(byte[] buffer, int offset, RDC value, int count);
        void CopyPixels(byte[] buffer, int offset, RDC[] values, int valueOffset, int count);
        void BlendPixels(byte[] buffer, int offset, RDC value, int count);
        void BlendPixels(byte[] buffer, int offset, RDC[] values, int valueOffset, int count);
        void BlendPixels(byte[] buffer, int offset, RDC[] values, int valueOffset, byte cover, int count);
        void BlendPixels(byte[] buffer, int offset, RDC[] values, int valueOffset, byte[] covers, int coverOffset, int count);
    }
}
