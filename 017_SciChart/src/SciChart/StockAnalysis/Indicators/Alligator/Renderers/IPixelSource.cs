using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Checks and reads pixels by index, and copies a rectangle into an RDC array laid out with the
    /// given image width.
    /// </summary>
    internal interface IPixelSource
    {
        bool HasPixel(int index);
        RDC GetPixel(int index);
        void CopyPixels(RDC[] buffer, int x, int y, int width, int height, int imageWidth);
    }
}
