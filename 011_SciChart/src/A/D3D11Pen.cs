/*
 * Describes a Direct3D 11 stroke: color, opacity, thickness, antialiasing and an optional dash
 * pattern, all fixed at construction apart from the dash progress. The constructor derives a
 * packed ARGB code and a float color vector from color and opacity and sums the dash array into a
 * pattern length. Two dash-progress properties stay writable, so that state lives on the pen and
 * is shared by every user of the instance. The dash texture is built lazily under a lock on first
 * access. Equality and hashing use antialiasing, thickness, the opacity-scaled color vector and
 * the dash array.
 */
using System;
using System.Linq;
using System.Windows.Media;
using SciChart.Drawing.Common;
using SciChart.Core.Extensions;
using SharpDX;
using Color = System.Windows.Media.Color;

namespace A
{
    internal class D3D11Pen : IPen2D, IPathColor, IDisposable, IEquatable<IPathColor>, IDashSplittingContext
    {
        /// <summary>
        /// Writable dash progress: the current dash array entry and how far into it drawing has
        /// advanced.
        /// </summary>
        private int _strokeDashArrayIndex;

        private double _strokeDashArrayItemPassedLength;

        private readonly Color _color;

        private readonly double _opacity = 1.0;

        private readonly int _colorCode;

        private readonly bool _antialiased;

        private readonly float _strokeThickness;

        /// <summary>
        /// Sum of the dash entries, or 1 when there is no usable dash pattern.
        /// </summary>
        private readonly float _dashPatternLength;

        private bool _isTransparent;

        private Vector4 _colorVector;

        /// <summary>
        /// Guards lazy creation of _dashTexture.
        /// </summary>
        private readonly object _syncRoot = new object();

        private SharpDX.Direct3D11.ShaderResourceView _dashTexture;

        private bool _hasDashes;

        private double[] _strokeDashArray;

        private PenLineCap _strokeEndLineCap;

        public D3D11Pen(Color color, bool antialiased, float strokeThickness, double opacity, double[] strokeDashArray)
        {
            // Transparency reflects only the color's own alpha; opacity does not affect it.
            _isTransparent = color.A == 0;
            _color = color;
            _antialiased = antialiased;
            _strokeThickness = strokeThickness;
            _opacity = opacity;
            // Throws ArgumentOutOfRangeException when opacity is outside 0.0–1.0, so an invalid
            // opacity fails construction.
            _colorCode = ToColorCode(opacity, color);
            this.StrokeDashArray = strokeDashArray;
            _dashPatternLength = 1f;
            // Only alpha is scaled by opacity: A=200 with opacity 0.5 gives W = 100/255 ≈ 0.39,
            // while RGB keep their own /255 values.
            _colorVector = new Vector4(_color.R / 255f, _color.G / 255f, _color.B / 255f, (float) (_color.A * opacity) / 255f);
            // A single-entry or null array gives no dashes, since a pattern needs at least one on
            // and one off length.
            HasDashes = strokeDashArray != null && !(strokeDashArray.Length < 2);
            if (strokeDashArray != null && strokeDashArray.Length > 1)
            {
                // E.g. {4, 2} gives a pattern length of 6.
                _dashPatternLength = 0f;
                foreach (var dash in strokeDashArray)
                {
                    _dashPatternLength += (float) dash;
                }
            }
        }

        public int StrokeDashArrayIndex
        {
            get { return _strokeDashArrayIndex; }
            set { _strokeDashArrayIndex = value; }
        }

        public double StrokeDashArrayItemPassedLength
        {
            get { return _strokeDashArrayItemPassedLength; }
            set { _strokeDashArrayItemPassedLength = value; }
        }

        public bool HasDashes
        {
            get { return _hasDashes; }
            private set { _hasDashes = value; }
        }

        public double[] StrokeDashArray
        {
            get { return _strokeDashArray; }
            private set { _strokeDashArray = value; }
        }

        public Vector4 GetColorVector()
        {
            return _colorVector;
        }
        public float StrokeThickness
        {
            get { return _strokeThickness; }
        }

        public bool Antialiased
        {
            get { return _antialiased; }
        }
        public Color Color
        {
            get { return _color; }
        }

        internal static int ToColorCode(double opacity, Color color)
        {
            if (opacity < 0.0 || opacity > 1.0)
            {
                throw new ArgumentOutOfRangeException("opacity", "Opacity must be between 0.0 and 1.0");
            }
            // The cast truncates: A=201 at opacity 0.5 gives 100. Color is a struct, so the
            // caller's value is not changed.
            color.A = (byte) (color.A*opacity);
            return ToColorCode(color);
        }

        internal static int ToColorCode(Color color)
        {
            // Packs as 0xAARRGGBB, e.g. A=100, R=0x10, G=0x20, B=0x30 gives 0x64102030.
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }

        public int ColorCode
        {
            get { return _colorCode; }
        }

        public bool IsTransparent
        {
            get { return _isTransparent; }
        }

        public PenLineCap StrokeEndLineCap
        {
            get { return _strokeEndLineCap; }
            private set { _strokeEndLineCap = value; }
        }
        public void Dispose()
        {
        }

        protected bool EqualsCore(D3D11Pen other)
        {
            // Uses the opacity-scaled color vector, so pens built from different alpha/opacity
            // pairs with the same product compare equal; the dash arrays are compared through
            // DoubleExtensions.I.
            return _antialiased == other._antialiased && _strokeThickness.Equals(other._strokeThickness) && _colorVector.Equals(other._colorVector) && DoubleExtensions.I(this.StrokeDashArray, other.StrokeDashArray);
        }

        public bool Equals(IPathColor other)
        {
            // Routes through Equals(object), so only another D3D11Pen of exactly this runtime type
            // can be equal.
            return this.Equals((object) other);
        }


        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (this == obj)
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return EqualsCore((D3D11Pen) obj);
        }

        public override int GetHashCode()
        {
            // Combines the same four inputs EqualsCore compares, with each dash entry folded in
            // order; a null dash array contributes 0.
            return
                ((
                     ((_antialiased.GetHashCode()*397) ^ _strokeThickness.GetHashCode())*397) ^ _colorVector.GetHashCode())*397 ^
                ((StrokeDashArray != null) ? StrokeDashArray.Aggregate(0, (hash, dash) => (hash*397) ^ dash.GetHashCode()) : 0);
        }

        public SharpDX.Direct3D11.ShaderResourceView DashTexture
        {
            get
            {
                // The lock ensures concurrent first reads create a single texture and all callers
                // receive it.
                lock (_syncRoot)
                {
                    if (_dashTexture == null)
                    {
                        _dashTexture = NTC.YB.AD(this.StrokeDashArray);
                    }
                    return _dashTexture;
                }
            }
        }

        public SharpDX.Direct3D11.ShaderResourceView GetDashTexture()
        {
            return DashTexture;
        }

        public float GetDashPatternLength()
        {
            return _dashPatternLength;
        }
    }
}
