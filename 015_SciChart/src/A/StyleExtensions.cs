/*
 * Combines two WPF styles so that the override's setters follow the base style's setters in one
 * new style.
 */
using System.Linq;
using System.Windows;

namespace A
{
    internal static class StyleExtensions
    {
        internal static Style MergeWith(this Style baseStyle, Style overrideStyle)
        {
            // A null on either side returns the other style unchanged, and an override with no
            // setters returns the base style itself, with no copy made.
            if (baseStyle == null)
            {
                return overrideStyle;
            }
            if (overrideStyle == null)
            {
                return baseStyle;
            }
            if (overrideStyle.Setters.Count == 0)
            {
                return baseStyle;
            }
            var merged = new Style(baseStyle.TargetType);
            // OfType keeps only Setter items, so other setter kinds are dropped; only each
            // setter's property and value are copied, and the base style's triggers and resources
            // are not carried over.
            foreach (var item in baseStyle.Setters.OfType<Setter>().Concat(overrideStyle.Setters.OfType<Setter>()))
            {
                var property = item.Property;
                var value = item.Value;
                merged.Setters.Add(new Setter(property, value));
            }
            return merged;
        }
    }
}
