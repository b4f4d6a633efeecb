/*
 * Tells whether code runs in a designer, from design-mode metadata's default.
 */
using System.Windows;

internal static class DesignMode
{
    internal static bool IsInDesignMode =>
        (bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
}
