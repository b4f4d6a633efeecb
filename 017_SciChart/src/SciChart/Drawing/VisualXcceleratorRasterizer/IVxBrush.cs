using SciChart.Charting2D.Interop;

using System.Windows;

namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    /// <summary>
    /// Exposes the BRATETORBrush behind this brush.
    /// </summary>
    public interface IVxBrush : IVxType
    {
        BRATETORBrush BRATETORBrush { get; }
    }
}
