// Stand-in for the render context of the absent native GPU engine. The engine never runs, so no
// such context is made and the drawing providers take their managed path.
using System.Windows.Media;
using SciChart.Drawing.Common;

/// <summary>
/// Stand-in for the native engine's render context: none is ever made, since the engine is
/// absent.
/// </summary>
internal abstract class NativeRenderContext
{
    public abstract void UpdatePenOverrides(IPen2D pen, Color stroke, double opacity);
}
