/*
 * Holds a solid colour for 2D fills, with the opacity folded into the alpha channel at
 * construction. It keeps the colour in three forms: the WPF Color, a normalised Vector4 for
 * shaders, and a premultiplied packed int from ConvertColorToPARGB. Equality is by reference only.
 */
using System.Windows.Media;

using SciChart.Drawing.Common;

using SharpDX;

using Color = System.Windows.Media.Color;

namespace SciChart.Drawing.DirectX
{
    /// <summary>
    /// Defines a brush used to render 2D things
    /// </summary>
    internal class D2DBrushBase : IBrush2D
    {
        private readonly Color _color;
        private readonly bool _isOpacityBrush;
        private readonly double _opacity;
        private bool _isTransparent;
        private Vector4 _d3DColor;
        private bool _alphaBlend;

        public D2DBrushBase(Color color, double opacity, bool isOpacityBrush)
        {
            // Transparency is judged on the incoming alpha before opacity is applied, so a brush
            // whose opacity is zero but whose colour is opaque is not reported as transparent.
            _isTransparent = color.A == 0;
            _isOpacityBrush = isOpacityBrush;
            _opacity = opacity;
            // Alpha times opacity is truncated to a byte, e.g. A=255 with opacity 0.5 gives 127.
            _color = Color.FromArgb((byte)(color.A * opacity),
                                    color.R,
                                    color.G,
                                    color.B);
            _d3DColor = new Vector4(_color.R / 255.0f, _color.G / 255.0f, _color.B / 255.0f, _color.A / 255.0f);
        }

        public double Opacity
        {
            get
            {
                return _opacity;
            }
        }

        /// <summary>
        /// Packs a colour as premultiplied ARGB, scaling each channel by (A+1)/256 with a shift.
        /// For example, A=128 and R=200 give (200*129)&gt;&gt;8 = 100. With A=255 the factor is
        /// 256/256, so channels stay exact, and A=0 short-circuits to 0.
        /// </summary>
        internal static int ConvertColorToPARGB(Color color)
        {
            if (color.A == 0)
            {
                return 0;
            }
            else
            {
                int alpha = color.A + 1;
                // For alpha of 128 or more the shift sets the sign bit, so the packed value is
                // negative.
                return (color.A << 24)                // Alpha
                    | ((byte)((color.R * alpha) >> 8) << 16)      // Red
                    | ((byte)((color.G * alpha) >> 8) << 8)       // Green
                    | ((byte)((color.B * alpha) >> 8));               // Blue
            }
        }

        public Color Color
        {
            get
            {
                return _color;
            }
        }

        public int ColorCode
        {
            get
            {
                return ConvertColorToPARGB(_color);
            }
        }

        public bool AlphaBlend
        {
            get { return _alphaBlend; }
            set
            {
                _alphaBlend = value;
            }
        }

        public bool IsTransparent
        {
            get
            {
                return _isTransparent;
            }
        }

        public void Dispose()
        {
        }

        public Vector4 GetColor()
        {
            return _d3DColor;
        }

        /// <summary>
        /// Two brushes with the same colour and opacity still compare unequal; only the same
        /// instance matches.
        /// </summary>
        public bool Equals(IPathColor other)
        {
            return ReferenceEquals(other, this);
        }
    }
}
