using SciChart.Charting2D.Interop;

using System.Windows;

namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    /// <summary>
    /// Exposes the BRATETORPen behind this pen.
    /// </summary>
    public interface IVxPen : IVxType
    {
        BRATETORPen BRATETORPen { get; }
    }
}
