/*
 * Scans a panel's children in collection order and returns the first one the predicate accepts, or
 * null if none does.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Core.Extensions
{
    public static class UIElementCollectionExtensions
    {
        internal static UIElement FindFirstMatch(this UIElementCollection source, Predicate<UIElement> predicate)
        {
            foreach (UIElement item in source)
            {
                if (predicate(item))
                    return item;
            }
            return null;
        }
    }
}
