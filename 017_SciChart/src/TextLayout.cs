/*
 * Holds a finished text layout: rows of character sprites with the overall width, height and
 * single row height, all fixed at construction.
 */
using System.Collections.Generic;
using SciChart.Drawing.Common;

internal class TextLayout : TextLayoutBase
{
    /// <summary>
    /// Each inner list is one line of sprites, in order.
    /// </summary>
    public IReadOnlyList<IReadOnlyList<ISprite2D>> Rows { get; }

    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public double Width { get; }

    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public double Height { get; }

    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public double LineHeight { get; }

    public TextLayout(IReadOnlyList<IReadOnlyList<ISprite2D>> rows, double width, double height, double lineHeight)
    {
        Rows = rows;
        Width = width;
        Height = height;
        LineHeight = lineHeight;
    }
}
