/*
 * Wraps a WPF Color together with an integer code and an alpha-blend flag as a value type that
 * serves as both a 2D brush and a path color. Equality and hashing look only at the code and the
 * flag, so two instances with different Color values but matching code and flag compare equal.
 */
using System;
using System.Windows.Media;
using SciChart.Drawing.Common;

namespace A
{
    internal struct PathColor : IBrush2D, IPathColor, IDisposable, IEquatable<IPathColor>
    {
        private Color color;
        private int colorCode;
        private bool alphaBlend;
        private bool isTransparent;

        internal PathColor(Color color, int colorCode, bool alphaBlend)
        {
            // Clears every field first, as a struct constructor must assign all fields before the
            // body may use this.
            this = default(PathColor);
            // Transparency is cached once; only alpha 0 counts, so alpha 1 is opaque here.
            isTransparent = color.A == 0;
            this.color = color;
            this.colorCode = colorCode;
            this.alphaBlend = alphaBlend;
        }

        public bool IsSameColor(PathColor other)
        {
            return colorCode == other.colorCode && alphaBlend == other.alphaBlend;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is PathColor && IsSameColor((PathColor)obj);
        }

        public override int GetHashCode()
        {
            // Hash uses the same two fields as equality, keeping equal instances in the same
            // bucket.
            return colorCode * 397 ^ alphaBlend.GetHashCode();
        }

        public Color Color
        {
            get
            {
                return color;
            }
        }

        public int ColorCode
        {
            get
            {
                return colorCode;
            }
        }

        public bool AlphaBlend
        {
            get
            {
                return alphaBlend;
            }
        }

        public bool IsTransparent
        {
            get
            {
                return isTransparent;
            }
        }

        public void Dispose()
        {
        }

        public bool Equals(IPathColor other)
        {
            // Routes through the object overload, so only a PathColor matches; other IPathColor
            // implementations give false.
            return Equals((object)other);
        }
    }
}
