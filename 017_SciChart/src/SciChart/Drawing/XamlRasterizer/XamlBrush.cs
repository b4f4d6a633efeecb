/*
 * Wraps a WPF brush for the 2D renderer and, for each primitive, derives a frozen copy whose
 * gradient points are rescaled by the viewport-to-primitive size ratio and shifted by the
 * primitive's offset inside the viewport. A wrapper is built either from a colour, which becomes a
 * solid brush, or from an existing brush, which is cloned with the given opacity multiplied in.
 * StretchBrushToViewportSize clones InnerBrush on every call, so the wrapped brush is not changed
 * after construction. Only linear and radial gradients are remapped; any other brush comes back as
 * a frozen, unchanged clone.
 */
using System;
using System.Windows;
using System.Windows.Media;

using SciChart.Drawing.Common;

namespace SciChart.Drawing.XamlRasterizer
{
    /// <summary>
    /// Wraps a WPF brush for the 2D renderer. Equality and hashing use Opacity and Color; wrappers
    /// built from a brush leave Color default and hold their own clone of it, so each is equal
    /// only to itself.
    /// </summary>
    internal class XamlBrush : IBrush2D
    {
        private readonly TextureMappingMode _mappingMode;
        /// <summary>
        /// Effective opacity: the given value for a colour, or for a brush the product of the
        /// source brush's opacity and the given value.
        /// </summary>
        private readonly double _opacity;

        public XamlBrush(Color color, double opacity)
        {
            Color = color;
            IsTransparent = Color.A == 0;
            AlphaBlend = true;

            // Opacity goes on the brush rather than into the colour's alpha, so IsTransparent
            // reflects only the colour's alpha channel.
            InnerBrush = new SolidColorBrush(color) { Opacity = opacity };
            _opacity = opacity;
        }

        public XamlBrush(Brush brush, double opacity, TextureMappingMode textureMappingMode = TextureMappingMode.PerScreen)
        {
            // Cloning keeps the caller's brush out of the multiply below; a brush at opacity 0.5
            // passed with 0.4 ends at 0.2.
            InnerBrush = brush.Clone();
            InnerBrush.Opacity *= opacity;
            _opacity = InnerBrush.Opacity;

            _mappingMode = textureMappingMode;
        }

        public double Opacity
        {
            get { return _opacity; }
        }

        public Color Color { get; private set; }

        public int ColorCode { get; private set; }

        public bool IsTransparent { get; private set; }

        public bool AlphaBlend { get; private set; }

        public Brush InnerBrush { get; private set; }

        public Brush StretchBrushToViewportSize(Rect viewportRect, Rect primitiveRect, double rotationAngle)
        {
            // Working on a clone leaves InnerBrush untouched and lets the result be frozen.
            var brush = InnerBrush.Clone();
            var linearGradientBrush = brush as LinearGradientBrush;
            var radialGradientBrush = brush as RadialGradientBrush;

            if (linearGradientBrush != null || radialGradientBrush != null)
            {
                // From here on, a radial gradient's Center and GradientOrigin take the roles of a
                // linear gradient's StartPoint and EndPoint.
                var startPoint = linearGradientBrush != null ? linearGradientBrush.StartPoint : radialGradientBrush.Center;
                var endPoint = linearGradientBrush != null ? linearGradientBrush.EndPoint : radialGradientBrush.GradientOrigin;

                // The double.Epsilon tests match only angles of exactly π/2, π or 3π/2: π/2 swaps
                // X and Y, π swaps start and end, and 3π/2 does both. Any other angle leaves the
                // points unchanged.
                if (Math.Abs(rotationAngle) > double.Epsilon)
                {
                    if (Math.Abs(rotationAngle - Math.PI / 2) < double.Epsilon || Math.Abs(rotationAngle - 3 * Math.PI / 2) < double.Epsilon)
                    {
                        startPoint = new Point(startPoint.Y, startPoint.X);
                        endPoint = new Point(endPoint.Y, endPoint.X);
                    }

                    if (Math.Abs(rotationAngle - Math.PI) < double.Epsilon || Math.Abs(rotationAngle - 3 * Math.PI / 2) < double.Epsilon)
                    {
                        var tmp = startPoint;
                        startPoint = endPoint;
                        endPoint = tmp;
                    }
                }

                var width = primitiveRect.Width;
                var height = primitiveRect.Height;

                // These are the primitive's offsets inside the viewport as fractions of its own
                // size; a primitive 50 below the viewport top with height 100 gives top = 0.5.
                var top = RelativeCoord(Math.Abs(primitiveRect.Top - viewportRect.Top), height);
                var left = RelativeCoord(Math.Abs(primitiveRect.Left - viewportRect.Left), width);

                // A viewport twice the primitive's height gives scaleY = 2. A zero-sized primitive
                // yields infinity here.
                var scaleY = viewportRect.Height / height;
                var scaleX = viewportRect.Width / width;

                // Continuing that example with scaleY = 2, a gradient running from Y 0 to Y 1
                // becomes -0.5 to 1.5.
                var startX = ScaleCoord(scaleX, startPoint.X, left);
                var startY = ScaleCoord(scaleY, startPoint.Y, top);
                var endX = ScaleCoord(scaleX, endPoint.X, left);
                var endY = ScaleCoord(scaleY, endPoint.Y, top);

                startPoint = new Point(startX, startY);
                endPoint = new Point(endX, endY);

                if (linearGradientBrush != null)
                {
                    linearGradientBrush.StartPoint = startPoint;
                    linearGradientBrush.EndPoint = endPoint;
                }
                else
                {
                    radialGradientBrush.Center = startPoint;
                    radialGradientBrush.GradientOrigin = endPoint;
                    radialGradientBrush.RadiusX *= scaleX;
                    radialGradientBrush.RadiusY *= scaleY;
                }
            }

            // Freezing makes the returned clone unmodifiable, which WPF also requires before a
            // brush can be used from other threads.
            brush.Freeze();

            return brush;
        }

        private double RelativeCoord(double coord, double size)
        {
            // This reduces to coord / size. A zero coord with a nonzero size gives 100 / infinity
            // = 0, so a primitive aligned with the viewport edge has no offset.
            return 100.0 / (size / coord) / 100.0;
        }

        private double ScaleCoord(double scaleCoef, double coord, double offset)
        {
            return scaleCoef * coord - offset;
        }

        public void Dispose()
        {
        }

        public bool Equals(IPathColor other)
        {
            return Equals(other as XamlBrush);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as XamlBrush);
        }

        protected bool Equals(XamlBrush other)
        {
            if (other == null)
            {
                return false;
            }

            return Opacity.Equals(other.Opacity) && Color.Equals(other.Color) && (Color != default(Color) || InnerBrush == other.InnerBrush);
        }

        public override int GetHashCode()
        {
            // Opacity and Color are both compared in every Equals call, so equal wrappers always
            // hash alike.
            return (Opacity.GetHashCode() * 397) ^ Color.GetHashCode();
        }
    }
}
