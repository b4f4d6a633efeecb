using System.Collections.Generic;
using SciChart.Drawing.Common;

/// <summary>
/// Text laid out as rows of sprites, with its overall width and height and the height of a row.
/// </summary>
internal interface TextLayoutBase
{
    IReadOnlyList<IReadOnlyList<ISprite2D>> Rows { get; }

    double Width { get; }

    double Height { get; }

    double LineHeight { get; }
}
