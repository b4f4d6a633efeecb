using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// The common base of the byte and float buffers: clip region, size, bit depth, bounds, row
    /// offsets, int pixel reads, format and Clear.
    /// </summary>
    internal interface IPixelBuffer
    {
        JCC ClipRegion { get; set; }
        int Width { get; }
        int Height { get; }
        int BitsPerPixel { get; }
        UCC GetBounds();
        int GetRowOffset(int row);
        int GetPixel(int x, int y);
        EIC GetPixelFormat();
        void Clear();
    }
}
