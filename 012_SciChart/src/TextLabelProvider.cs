/*
 * Turns axis and cursor values into text registered per number, using plain numeric formatting for
 * values without registered text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Core.Extensions;

internal partial class TextLabelProvider : NumericLabelProvider
{
    private readonly Dictionary<double, string> _labelsCache = new Dictionary<double, string>();

    public override string FormatLabel(IComparable dataValue)
    {
        return GetLabel(dataValue);
    }

    public override string FormatCursorLabel(IComparable dataValue)
    {
        return GetLabel(dataValue);
    }

    /// <summary>
    /// The label added for the value, else the value as a number.
    /// </summary>
    private string GetLabel(IComparable dataValue)
    {
        string label;
        // Matching uses exact double equality, so 2.0 finds a label added for 2, while 2.0000001
        // gets numeric text.
        return _labelsCache.TryGetValue(dataValue.ToDouble(), out label) ? label : base.FormatLabel(dataValue);
    }
    
    internal void AddLabel(double tickValue, string label)
    {
        // The indexer replaces any earlier label for the same value rather than throwing.
        _labelsCache[tickValue] = label;
    }

    internal void ClearLabels()
    {
        _labelsCache.Clear();
    }
}
