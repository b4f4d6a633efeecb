using System.Windows.Media;
using SciChart.Drawing.Common;

/// <summary>
/// Makes, and keeps for reuse, the pens and brushes of one series' drawing.
/// </summary>
internal interface IBrushPenFactory
{
    IPen2D CreatePen(Color? color);

    IPen2D GetPen(Color color);

    IBrush2D CreateBrush(Color? color);

    IBrush2D CreateBrush(Brush brush);

    uint? GetArgb(Brush brush);
}
