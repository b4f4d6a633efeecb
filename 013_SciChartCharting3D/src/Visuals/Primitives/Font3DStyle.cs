/*
 * Combinable font styles; Bold | Italic is 3, and Regular is 0.
 */
namespace SciChart.Charting3D.Visuals.Primitives
{
    using System;

    [Flags]
    public enum Font3DStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikethrough = 8
    }
}
