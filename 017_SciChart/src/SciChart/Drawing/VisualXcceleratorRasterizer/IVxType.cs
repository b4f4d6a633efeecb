/*
 * Reports which DirectXMode an object is tied to.
 */
namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    public interface IVxType
    {
        DirectXMode DirectXMode { get; }
    }
}
