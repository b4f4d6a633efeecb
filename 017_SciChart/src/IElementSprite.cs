using SciChart.Charting2D.Interop;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// A sprite that also carries a color and a DirectXMode, plus its native BRATETORSprite handle.
/// </summary>
internal interface IElementSprite : ISprite2D, IVxType, IPathColor
{
    BRATETORSprite Sprite { get; }
}
