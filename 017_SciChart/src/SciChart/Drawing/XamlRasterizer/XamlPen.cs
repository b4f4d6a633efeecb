/*
 * Describes a solid-colour stroke for the 2D renderer and keeps a running position within its dash
 * pattern. The constructor builds the WPF brush and, for patterns of at least two entries, a dash
 * collection scaled to the stroke thickness. Reset replaces the pattern and rewinds the index and
 * passed length to zero. Equality and hashing cover colour, dash contents, thickness, antialiasing
 * and end cap, but not opacity.
 */
using System.Windows.Media;

using SciChart.Drawing.Common;

using SciChart.Core.Extensions;

namespace SciChart.Drawing.XamlRasterizer
{
    internal class XamlPen : IPen2D, IDashSplittingContext
    {
        public XamlPen(Color color, bool antiAliasing, float strokeThickness, double opacity, double[] strokeDashArray, PenLineCap strokeEndLineCap)
        {
            Color = color;
            StrokeEndLineCap = strokeEndLineCap;
            StrokeThickness = strokeThickness;
            StrokeDashArray = strokeDashArray;
            // A null or single-entry array counts as a solid line.
            HasDashes = strokeDashArray != null && strokeDashArray.Length >= 2;
            Antialiased = antiAliasing;
            InnerBrush = new SolidColorBrush(color) { Opacity = opacity };

            if (HasDashes)
            {
                StrokeDashArrayAsDoubleCollection = new DoubleCollection();

                foreach (var dasgLength in StrokeDashArray)
                {
                    // WPF measures dashes in multiples of the stroke thickness, so each length is
                    // divided by it; {10, 5} at thickness 2 becomes {5, 2.5}.
                    StrokeDashArrayAsDoubleCollection.Add(dasgLength / StrokeThickness);
                }
            }
        }

        public DoubleCollection StrokeDashArrayAsDoubleCollection { get; private set; }

        public SolidColorBrush InnerBrush { get; private set; }

        public void Dispose()
        {
        }

        public Color Color { get; private set; }

        public int ColorCode { get; private set; }

        public bool IsTransparent { get; private set; }

        public bool HasDashes { get; private set; }

        public double[] StrokeDashArray { get; private set; }

        /// <summary>
        /// This and the next property are the mutable position in the dash pattern, settable from
        /// outside the class; Reset returns both to zero.
        /// </summary>
        public int StrokeDashArrayIndex { get; set; }

        public double StrokeDashArrayItemPassedLength { get; set; }

        /// <summary>
        /// Starts the pattern over at its first item with the given dash array.
        /// </summary>
        public void Reset(double[] strokeDashArray)
        {
            StrokeDashArray = strokeDashArray;
            // Same rule as the constructor: fewer than two entries means no dashes.
            HasDashes = strokeDashArray != null && strokeDashArray.Length >= 2;
            StrokeDashArrayIndex = 0;
            StrokeDashArrayItemPassedLength = 0d;
        }

        public float StrokeThickness { get; private set; }

        public bool Antialiased { get; private set; }

        public PenLineCap StrokeEndLineCap { get; private set; }

        public bool Equals(IPathColor other)
        {
            return Equals(other as XamlPen);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as XamlPen);
        }

        protected bool Equals(XamlPen other)
        {
            if (other == null)
            {
                return false;
            }

            // Dash arrays compare by content through IsEquivalentTo, so pens built from separate
            // but identical arrays are equal.
            return Color.Equals(other.Color) &&
                   StrokeDashArray.IsEquivalentTo(other.StrokeDashArray) &&
                   StrokeThickness.Equals(other.StrokeThickness) &&
                   Antialiased == other.Antialiased &&
                   StrokeEndLineCap == other.StrokeEndLineCap;
        }

        public override int GetHashCode()
        {
            // unchecked lets the repeated multiplication by 397 wrap on overflow instead of
            // throwing.
            unchecked
            {
                var hashCode = Color.GetHashCode();
                // This uses a hash of the array's content, as Equals compares the arrays by
                // content.
                hashCode = (hashCode * 397) ^ StrokeDashArray.GetContentHashCode();
                hashCode = (hashCode * 397) ^ StrokeThickness.GetHashCode();
                hashCode = (hashCode * 397) ^ Antialiased.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)StrokeEndLineCap;
                return hashCode;
            }
        }
    }
}
