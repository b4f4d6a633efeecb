/*
 * Immutable pair of a colour and an opacity with value equality: keys with the same colour and
 * opacity are equal and hash alike, so they can serve as keys in hash-based collections.
 */
using System;
using System.Windows.Media;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class SolidColorBrushKey
    {
        public Color Color { get; }
        public double Opacity { get; }

        public SolidColorBrushKey(Color color, double opacity)
        {
            Color = color;
            Opacity = opacity;
        }

        public override bool Equals(object obj)
        {
            // The as-cast turns any non-key object into null, which compares unequal.
            return Equals(obj as SolidColorBrushKey);
        }

        protected bool Equals(SolidColorBrushKey other)
        {
            if (other == null)
            {
                return false;
            }

            // double.Equals is used, so two NaN opacities count as equal.
            return Color.Equals(other.Color) && Opacity.Equals(other.Opacity);
        }

        public override int GetHashCode()
        {
            // Combines the same two fields Equals compares, so equal keys always give equal
            // hashes.
            return Color.GetHashCode() * 397 ^ Opacity.GetHashCode();
        }
    }
}
