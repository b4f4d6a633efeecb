using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Visuals.Axes.LabelProviders;

internal partial class TextLabelProvider : NumericLabelProvider
{
    /// <summary>
    /// Keyed by exact double, so a label is found only for a tick value equal to the one added.
    /// </summary>
    private readonly Dictionary<double, string> _labelsCache = new Dictionary<double, string>();

    public override string FormatLabel(IComparable dataValue)
    {
        return pke(dataValue);
    }

    public override string FormatCursorLabel(IComparable dataValue)
    {
        return pke(dataValue);
    }
    
    internal void AddLabel(double tickValue, string label)
    {
        // Adding the same value again replaces its earlier label.
        _labelsCache[tickValue] = label;
    }

    internal void ClearLabels()
    {
        _labelsCache.Clear();
    }
}
