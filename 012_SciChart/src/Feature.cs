using System;
using System.Windows;

internal class Feature : IComparable<Feature>
{
    private string label;
    private double lower;
    private double upper;

    /// <summary>
    /// Gets or sets the label
    /// </summary>
    public string Label
    {
        get => label;
        set => label = value;
    }

    /// <summary>
    /// Gets or sets the lower value
    /// </summary>
    public double Lower
    {
        get => lower;
        set => lower = value;
    }

    /// <summary>
    /// Gets or sets the upper value
    /// </summary>
    public double Upper
    {
        get => upper;
        set => upper = value;
    }

    public int CompareTo(Feature other)
    {
        // A null other returns 1, placing missing entries first when sorted.
        if (other != null)
        {
            // Ordinal, case-sensitive order by Label, with a null Label sorting first. Lower and
            // Upper take no part, so entries sharing a label compare equal.
            return string.Compare(Label, other.Label, StringComparison.Ordinal);
        }

        return 1;
    }
}
