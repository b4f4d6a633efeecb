using System.Windows;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Takes shapes through AddPath or Render from vertex sources, reports integer bounds, and
    /// fills IScanline objects through RewindScanlines and SweepScanline.
    /// </summary>
    internal interface IRasterizer
    {
        int GetMinX();
        int GetMinY();
        int GetMaxX();
        int GetMaxY();
        void AddPath(XDC c);
        bool SweepScanline(IScanline region);
        void Reset();
        void Render(IVertexSource vertexSource);
        void Render(IVertexSource vertexSource, int index);
        bool RewindScanlines();
    }
}
