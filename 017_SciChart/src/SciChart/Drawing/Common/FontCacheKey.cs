/*
 * Identifies one cached glyph by its color, character, size, font family, weight and style. Equals
 * and GetHashCode compare those same six values, so equal keys land in the same hash bucket.
 */
using System.Windows;
using System.Windows.Media;

namespace SciChart.Drawing.Common
{
    public class FontCacheKey
    {
        public Color ForeColor { get; set; }
        public char Character { get; set; }
        public float FontSize { get; set; }
        public string FontFamily { get; set; }
        public FontWeight FontWeight { get; set; }
        public FontStyle FontStyle { get; set; }

        public override int GetHashCode()
        {
            // Each field's hash is folded in by multiplying the running value by 23 and then
            // adding it. FontFamily must be non-null here, or the call throws.
            return ((((((17 * 23) 
                + ForeColor.GetHashCode()) * 23 
                + Character.GetHashCode()) * 23
                + FontSize.GetHashCode()) * 23
                + FontFamily.GetHashCode()) * 23
                + FontWeight.GetHashCode()) * 23
                + FontStyle.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var cacheKey = obj as FontCacheKey;

            // FontSize.Equals treats NaN as equal to NaN, which matches the hash.
            return cacheKey != null
                && cacheKey.Character == Character
                && cacheKey.ForeColor == ForeColor
                && cacheKey.FontSize.Equals(FontSize)
                && cacheKey.FontFamily.Equals(FontFamily)
                && (cacheKey.FontWeight.Equals(FontWeight))
                && cacheKey.FontStyle.Equals(FontStyle);
        }
    }
}
