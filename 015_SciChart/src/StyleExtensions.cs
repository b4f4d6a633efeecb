/*
 * Combines WPF styles: MergeWith copies both setter lists into one new style, while Derive parents
 * a new style on styleA and copies styleB's chain into it.
 */
using System.Linq;
using System.Windows;

internal static class StyleExtensions
{
    internal static Style MergeWith(this Style baseStyle, Style extStyle)
    {
        if (baseStyle == null)
            return extStyle;
        if (extStyle == null)
            return baseStyle;
        if (extStyle.Setters.Count == 0)
            return baseStyle;
        Style newStyle = new Style(baseStyle.TargetType);
        // Only plain Setters are copied, base ones first, as new Setter objects; triggers of
        // either style are not carried over.
        foreach (Setter currSetter in baseStyle.Setters.OfType<Setter>().Concat(extStyle.Setters.OfType<Setter>()))
        {
            var prop = currSetter.Property;
            var val = currSetter.Value;
            newStyle.Setters.Add(new Setter(prop, val));
        }

        return newStyle;
    }

    internal static Style Derive(this Style styleA, Style styleB)
    {
        Style resultStyle = null;
        if (ReferenceEquals(styleA, styleB))
        {
            resultStyle = styleA;
        }
        else if (styleB == null)
        {
            resultStyle = styleA;
        }
        else
        {
            resultStyle = new Style
            {
                TargetType = styleA.TargetType,
                BasedOn = styleA,
            };
            // styleA supplies inherited values through BasedOn, and styleB's own content is added
            // on top.
            ApplyFrom(resultStyle, styleB);
        }

        return resultStyle;
    }

    private static void ApplyFrom(Style target, Style resourceStyle)
    {
        // Recursing first adds ancestor setters and triggers before this style's own, and more
        // derived resource entries overwrite same-key ones.
        if (resourceStyle.BasedOn != null)
            ApplyFrom(target, resourceStyle.BasedOn);
        foreach (var x in resourceStyle.Setters)
            target.Setters.Add(x);

        foreach (var x in resourceStyle.Triggers)
            target.Triggers.Add(x);

        foreach (var x in resourceStyle.Resources.Keys)
            target.Resources[x] = resourceStyle.Resources[x];
    }
}
