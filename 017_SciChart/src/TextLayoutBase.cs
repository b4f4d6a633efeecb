using System.Collections.Generic;
using SciChart.Drawing.Common;

/// <summary>
/// Text laid out as rows of sprites, with its overall width, height and baseline.
/// </summary>
internal interface TextLayoutBase
{
    IReadOnlyList<IReadOnlyList<ISprite2D>> Lines { get; }

    double Width { get; }

    double Height { get; }

    double Baseline { get; }
}
