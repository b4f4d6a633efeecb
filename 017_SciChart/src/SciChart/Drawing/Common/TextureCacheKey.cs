/*
 * Keys the texture cache either by a FrameworkElement alone or by a size plus a brush. Linear
 * gradient brushes compare by value: start and end points, opacity, and each gradient stop in
 * order. Distinct instances describing the same gradient therefore find the same cached texture.
 * Any other brush falls back to its own Equals and GetHashCode, and element keys compare and hash
 * through the element only.
 */
namespace SciChart.Drawing.Common {    using System;
    using System.Windows;
    using System.Windows.Media;

    internal class TextureCacheKey
    {
        private readonly Brush brush;
        private readonly FrameworkElement element;
        private readonly Size size;
        public TextureCacheKey(Size size, Brush brush)
        {
            this.size = size;
            this.brush = brush;
        }

        public TextureCacheKey(FrameworkElement element)
        {
            this.element = element;
        }

        public override int GetHashCode()
        {
            if (this.element != null)
            {
                return this.element.GetHashCode();
            }

            // Stop colours and offsets are XORed in without regard to order, and opacity is left
            // out; this only widens collisions, since value-equal keys still hash the same.
            int hashCode = size.Width.GetHashCode() ^ size.Height.GetHashCode();
            if (this.brush is LinearGradientBrush)
            {
                foreach (GradientStop gradientStop in ((LinearGradientBrush) this.brush).GradientStops)
                {
                    hashCode ^= gradientStop.Color.GetHashCode();
                    hashCode ^= gradientStop.Offset.GetHashCode();
                }
                hashCode ^= ((LinearGradientBrush) this.brush).StartPoint.GetHashCode();
                hashCode ^= ((LinearGradientBrush) this.brush).EndPoint.GetHashCode();
            }
            else
            {
                hashCode ^= this.brush.GetHashCode();
            }
            return hashCode;
        }

        public override bool Equals(object obj)
        {
            TextureCacheKey other = obj as TextureCacheKey;
            if (other == null)
            {
                return false;
            }

            // An element key equals only another key whose element compares equal; a
            // size-and-brush key holds no element, so it cannot match.
            if (this.element != null)
            {
                return this.element.Equals(other.element);
            }

            // Sizes must match exactly before the brushes are looked at.
            if (other.size.Width != size.Width)
            {
                return false;
            }

            if (other.size.Height != size.Height)
            {
                return false;
            }

            if (this.brush is LinearGradientBrush)
            {
                // A linear gradient never equals a brush of another kind.
                if (!(other.brush is LinearGradientBrush))
                {
                    return false;
                }

                if (((LinearGradientBrush)this.brush).StartPoint != ((LinearGradientBrush)other.brush).StartPoint)
                {
                    return false;
                }

                if (((LinearGradientBrush) this.brush).EndPoint != ((LinearGradientBrush) other.brush).EndPoint)
                {
                    return false;
                }
                var collection1 = ((LinearGradientBrush) this.brush).GradientStops;
                var collection2 = ((LinearGradientBrush) other.brush).GradientStops;
                // Stops are compared pairwise by position, so the same stops listed in a different
                // order make keys unequal.
                if (collection1.Count != collection2.Count)
                {
                    return false;
                }

                // Opacities count as equal only when they are essentially identical, since
                // double.Epsilon is the smallest positive double.
                if (Math.Abs(other.brush.Opacity - this.brush.Opacity) > double.Epsilon)
                {
                    return false;
                }
                for (int i = 0; i < collection1.Count; i++)
                {
                    var g1 = collection1[i];
                    var g2 = collection2[i];
                    if (g1.Color != g2.Color)
                    {
                        return false;
                    }
                    if (g1.Offset != g2.Offset)
                    {
                        return false;
                    }
                }
                return true;
            }

            return this.brush.Equals(other.brush);
        }
    }
}
