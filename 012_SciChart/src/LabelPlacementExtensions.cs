/*
 * Sorts a LabelPlacement by side. Corner values count for two sides, so TopRight is true for both
 * IsTop and IsRight, while Top is true only for IsTop. A value not named in a method's cases
 * returns false, so Axis belongs to no side and only IsAxis matches it.
 */
using SciChart.Charting.Visuals.Annotations;

internal static class LabelPlacementExtensions
{
    /// <summary>
    /// Pair IsTop with IsLeft or IsRight to tell a corner from a plain top placement.
    /// </summary>
    internal static bool IsTop(this LabelPlacement lp)
    {
        switch (lp)
        {
            case LabelPlacement.Top:
            case LabelPlacement.TopLeft:
            case LabelPlacement.TopRight:
                return true;
        }
        return false;
    }

    internal static bool IsBottom(this LabelPlacement lp)
    {
        switch (lp)
        {
            case LabelPlacement.Bottom:
            case LabelPlacement.BottomLeft:
            case LabelPlacement.BottomRight:
                return true;
        }
        return false;
    }

    internal static bool IsRight(this LabelPlacement lp)
    {
        switch (lp)
        {
            case LabelPlacement.Right:
            case LabelPlacement.TopRight:
            case LabelPlacement.BottomRight:
                return true;
        }
        return false;
    }

    internal static bool IsLeft(this LabelPlacement lp)
    {
        switch (lp)
        {
            case LabelPlacement.Left:
            case LabelPlacement.TopLeft:
            case LabelPlacement.BottomLeft:
                return true;
        }
        return false;
    }

    internal static bool IsAxis(this LabelPlacement lp)
    {
        return lp == LabelPlacement.Axis;
    }
}
