/*
 * Holds the settings of one line-drawing pen (colour, thickness, antialiasing, optional dash
 * pattern) together with a WPF brush built from them. The constructor derives every read-only
 * value once. The derived values include the packed colour code, the transparency flag, the brush
 * with its opacity and, for dashed pens, a thickness-relative copy of the dash array. The only
 * writable state is the dash index and passed length exposed through the dash-splitting interface,
 * which callers update as they walk a dashed path. Equality and hashing use the same five fields,
 * so pens can serve as dictionary keys.
 */
using System;


using System.Windows.Media;

using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX;
using SciChart.Core.Extensions;

namespace A
{
    internal class XamlPen : IPen2D, IPathColor, IDisposable, IEquatable<IPathColor>, IDashSplittingContext
    {
        private DoubleCollection _strokeDashArrayAsDoubleCollection;
        private SolidColorBrush _innerBrush;
        private Color _color;
        private int _colorCode;
        private bool _isTransparent;
        private bool _hasDashes;
        private double[] _strokeDashArray;
        private int _strokeDashArrayIndex;
        private double _strokeDashArrayItemPassedLength;
        private float _strokeThickness;
        private bool _antialiased;
        private PenLineCap _strokeEndLineCap;
        

        public XamlPen(Color penColor, bool antialiased, float strokeThickness, double brushOpacity, double[] strokeDashArray)
        {
            this.Color = penColor;
            this.ColorCode = penColor.ToInt();
            this.IsTransparent = penColor.IsTransparent();
            this.StrokeThickness = strokeThickness;
            this.StrokeDashArray = strokeDashArray;
            // A pattern needs at least one dash and one gap, so null or single-entry arrays leave
            // the pen solid and the DoubleCollection null.
            this.HasDashes = strokeDashArray != null && strokeDashArray.Length >= 2;
            this.Antialiased = antialiased;
            // Opacity lives only on this brush; it is not compared in Equals or hashed.
            this.InnerBrush = new SolidColorBrush(penColor) { Opacity = brushOpacity };
            
            if (this.HasDashes)
            {
                this.StrokeDashArrayAsDoubleCollection = new DoubleCollection();

                foreach (var dash in this.StrokeDashArray)
                {
                    // WPF measures dashes in multiples of stroke thickness, so absolute lengths
                    // are divided. For example, {4, 2} at thickness 2 becomes {2, 1}.
                    this.StrokeDashArrayAsDoubleCollection.Add(dash / this.StrokeThickness);
                }
            }
        }

        public DoubleCollection StrokeDashArrayAsDoubleCollection
        {
            get { return this._strokeDashArrayAsDoubleCollection; }
            private set { this._strokeDashArrayAsDoubleCollection = value; }
        }

        public SolidColorBrush InnerBrush
        {
            get { return this._innerBrush;}
            private set { this._innerBrush = value; }
        }

        /// <summary>
        /// Dispose does nothing; this type releases nothing of its own.
        /// </summary>
        public void Dispose()
        {
        }

        public Color Color
        {
            get { return this._color; }
            private set { this._color = value; }
        }

        public int ColorCode
        {
            get { return this._colorCode; }
            private set { this._colorCode = value; }
        }

        public bool IsTransparent
        {
            get { return this._isTransparent; }
            private set { this._isTransparent = value; }
        }

        public bool HasDashes
        {
            get { return this._hasDashes; }
            private set { this._hasDashes = value; }
        }

        public double[] StrokeDashArray
        {
            get { return this._strokeDashArray; }
            private set { this._strokeDashArray = value; }
        }

        /// <summary>
        /// Position in the dash pattern where the current dash or gap is, kept between segments so
        /// a pattern continues across them; the setter is public for that caller.
        /// </summary>
        public int StrokeDashArrayIndex
        {
            get { return this._strokeDashArrayIndex; }
            set { this._strokeDashArrayIndex = value; }
        }

        /// <summary>
        /// Length already covered within the current dash array entry, used together with
        /// StrokeDashArrayIndex to resume the pattern mid-entry.
        /// </summary>
        public double StrokeDashArrayItemPassedLength
        {
            get { return this._strokeDashArrayItemPassedLength; }
            set { this._strokeDashArrayItemPassedLength = value; }
        }

        public float StrokeThickness
        {
            get { return this._strokeThickness; }
            private set { this._strokeThickness = value; }
        }

        public bool Antialiased
        {
            get { return this._antialiased; }
            private set { this._antialiased = value; }
        }

        /// <summary>
        /// No code here assigns this, so it holds the enum default unless set elsewhere.
        /// </summary>
        public PenLineCap StrokeEndLineCap
        {
            get { return this._strokeEndLineCap; }
            private set { this._strokeEndLineCap = value; }
        }

        public bool Equals(IPathColor other)
        {
            return CheckEquals(other as XamlPen);
        }

        public override bool Equals(object obj)
        {
            return CheckEquals(obj as XamlPen);
        }

        /// <summary>
        /// Anything that is not a XamlPen, including other IPathColor types, compares unequal.
        /// </summary>
        protected bool CheckEquals(XamlPen other)
        {
            if (other == null)
            {
                return false;
            }

            // ColorCode and IsTransparent are left out because both follow from Color.
            return this.Color.Equals(other.Color) && this.StrokeDashArray.IsEqual(other.StrokeDashArray) && this.StrokeThickness.Equals(other.StrokeThickness) &&
                this.Antialiased == other.Antialiased && this.StrokeEndLineCap == other.StrokeEndLineCap;
        }

        public override int GetHashCode()
        {
            // Fields are combined in the same set Equals compares, so equal pens get equal hash
            // codes; 397 spreads the bits between successive fields.
            int hashCode = this.Color.GetHashCode() * 397;
                hashCode = hashCode ^ this.StrokeDashArray.GetContentHashCode();
                hashCode = (hashCode * 397) ^ this.StrokeThickness.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Antialiased.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)this.StrokeEndLineCap;

            return hashCode;
        }
    }
}
