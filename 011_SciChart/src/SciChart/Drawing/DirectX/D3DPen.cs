/*
 * Describes a stroke by colour, opacity, thickness, antialiasing and an optional dash pattern. The
 * constructor precomputes a packed ARGB code with the opacity applied, a shader colour Vector4,
 * and the total dash length. Value equality and hashing cover antialiasing, thickness, shader
 * colour and dash array. The dash texture view is created lazily under a lock. The pen also
 * carries mutable dash state (index and passed length) that callers read and write through
 * IDashSplittingContext.
 */
using System;
using System.Linq;
using System.Windows.Media;

using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.Direct3D11;

namespace SciChart.Drawing.DirectX
{
    /// <summary>
    /// Defines a Pen implementation that can be used to render 2D graphics
    /// </summary>
    internal class D3DPen : IPen2D, IDashSplittingContext
    {
        /// <summary>
        /// Stores the colour as given; opacity is applied only in _colorCode and _d3DColor.
        /// </summary>
        private readonly Color _color;       
        private readonly int _colorCode;
        private readonly bool _isAntialiased;
        private readonly float _pixelStrokeThickness;
        private readonly float _dashArrayLength;
        private bool _isTransparent;
        private Vector4 _d3DColor;
        private ShaderResourceView _dashArrayResourceView;
        private readonly double _opacity = 1;
        private readonly object _lockObj = new object();
        /// <summary>
        /// The dash index and passed length are the only state that changes after construction, so
        /// one pen shared between draws shares this state too.
        /// </summary>
        private int _index;
        private double _itemLength;
        private bool _hasDashes;
        private double[] _strokeDashArray;
        private PenLineCap _strokeEndLineCap;

        public D3DPen(Color color, bool antialiased, float pixelStrokeThickness, double opacity, double[] strokeDashArray)
        {
            _isTransparent = color.A == 0;

            _color = color;
            _isAntialiased = antialiased;
            _pixelStrokeThickness = pixelStrokeThickness;
            _opacity = opacity;
            _colorCode = ConvertColorWithOpacityToARGB(opacity, color);
            StrokeDashArray = strokeDashArray;

            // With no dash array or a single entry the length stays 1; otherwise it is the sum of
            // the entries, e.g. [4, 2] gives 6.
            _dashArrayLength = 1.0f;
            if (strokeDashArray != null && strokeDashArray.Length > 1)
            {
                _dashArrayLength = (float) 0.0f;
                foreach (var dash in strokeDashArray)
                {
                    _dashArrayLength += (float)dash;
                }
            }
            // Unlike the byte conversion, the alpha here is not truncated, e.g. A=255 with opacity
            // 0.5 gives exactly 0.5.
            _d3DColor = new Vector4((_color.R/255.0f), (_color.G/255.0f), (_color.B/255.0f), ((float)(_color.A*opacity)/255.0f));
            // Dashes need at least two entries, matching the rule used for _dashArrayLength above.
            _hasDashes = strokeDashArray != null && !(strokeDashArray.Length < 2);
        }

        public int StrokeDashArrayIndex
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        public double StrokeDashArrayItemPassedLength
        {
            get
            {
                return _itemLength;
            }
            set
            {
                _itemLength = value;
            }
        }

        public bool HasDashes
        {
            get
            {
                return _hasDashes;
            }
            private set
            {
                _hasDashes = value;
            }
        }

        public double[] StrokeDashArray
        {
            get
            {
                return _strokeDashArray;
            }
            private set
            {
                _strokeDashArray = value;
            }
        }

        public Vector4 GetColor()
        {
            return _d3DColor;
        }

        public float StrokeThickness
        {
            get
            {
                return _pixelStrokeThickness;
            }
        }

        public bool Antialiased
        {
            get
            {
                return _isAntialiased;
            }
        }

        public Color Color
        {
            get
            {
                return _color;
            }
        }

        /// <summary>
        /// Throws when opacity is outside 0 to 1, so the constructor fails for such pens. Color is
        /// a struct, so changing A here only affects the local copy.
        /// </summary>
        internal static int ConvertColorWithOpacityToARGB(double opacity, Color color)
        {
            if (opacity < 0 || opacity > 1) throw new ArgumentOutOfRangeException("opacity", @"Opacity must be between 0.0 and 1.0");
            // The product is truncated, e.g. A=200 with opacity 0.3 gives 60.
            color.A = (byte) (color.A*opacity);
            return ConvertColorToARGB(color);
        }

        /// <summary>
        /// Plain (not premultiplied) ARGB packing; alpha of 128 or more sets the sign bit.
        /// </summary>
        internal static int ConvertColorToARGB(Color color)
        {
            return (color.A << 24)                // Alpha
                   | (color.R << 16)      // Red
                   | (color.G << 8)       // Green
                   | (color.B);               // Blue
        }

        public int ColorCode
        {
            get
            {
                return _colorCode;
            }
        }

        public bool IsTransparent
        {
            get
            {
                return _isTransparent;
            }
        }

        public PenLineCap StrokeEndLineCap
        {
            get { return _strokeEndLineCap; }
            private set
            {
                _strokeEndLineCap = value;
            }
        }

        public void Dispose()
        {
        }

        protected bool Equals(D3DPen other)
        {
            // Equality goes through the shader colour, which already includes opacity, rather than
            // the stored Color.
            return _isAntialiased.Equals(other._isAntialiased) &&
                   _pixelStrokeThickness.Equals(other._pixelStrokeThickness) &&
                     _d3DColor.Equals(other._d3DColor) && StrokeDashArray.DoublesAreEqual(other.StrokeDashArray);
                     
        }

        public bool Equals(IPathColor other)
        {
            // Routes through the object overload, so only another D3DPen of the exact same runtime
            // type can be equal.
            return Equals((object) other);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((D3DPen) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = _isAntialiased.GetHashCode();
                hashCode = (hashCode*397) ^ _pixelStrokeThickness.GetHashCode();
                hashCode = (hashCode*397) ^ _d3DColor.GetHashCode();
                // The dash entries are folded in order, so the same values in a different order
                // usually hash differently; a null array adds 0.
                hashCode = (hashCode*397) ^ (StrokeDashArray != null ? StrokeDashArray.Aggregate(0, (hash, dash) => (hash*397) ^ dash.GetHashCode()) : 0);
                return hashCode;
            }
        }

        public ShaderResourceView DashArrayResourceView
        {
            get
            {
                // The lock ensures that concurrent first reads create a single view, and every
                // later read returns that same instance.
                lock (_lockObj)
                {
                    if (_dashArrayResourceView == null)
                    {
                        _dashArrayResourceView = DeviceManager.Instance.CreateDashArrayResourceView(StrokeDashArray);
                    }
                    return _dashArrayResourceView;
                }
            }
        }

        public ShaderResourceView GetDashArrayResources()
        {
            return DashArrayResourceView;
        }

        public float GetDashArrayLength()
        {
            return _dashArrayLength;
        }
    }
}
