/*
 * Parses XAML text via XamlReader; a wrong T fails the cast.
 */
using System.Windows.Markup;

internal static class XamlExtensions
{
    internal static T LoadXaml<T>(this string s)
    {
        return (T)XamlReader.Parse(s);
    }
}
