/*
 * Holds a named list of Feature items, and sorts layers by name with ordinal string comparison.
 */
using System;
using System.Collections.Generic;
using System.Windows;

internal class Layer : IComparable<Layer>
{
    private string name;
    private List<Feature> items;

    public string Name
    {
        get => name;
        set => name = value;
    }

    public List<Feature> Items
    {
        get => items;
        set => items = value;
    }

    public int CompareTo(Layer other)
    {
        if (other != null)
        {
            // Ordinal comparison uses character codes and ignores culture, so "Zeta" sorts before
            // "alpha"; a null other sorts first.
            return string.Compare(Name, other.Name, StringComparison.Ordinal);
        }

        return 1;
    }
}
