/*
 * Turns either a plain color or an existing WPF brush into a drawing brush with a fixed opacity,
 * and makes per-shape copies of gradient brushes mapped into a shape's rectangle. The color
 * constructor fills Color, IsTransparent and AlphaBlend and builds a SolidColorBrush. The brush
 * constructor keeps only a clone with the combined opacity, plus the mapping mode.
 * GetTransformedBrush works on a fresh clone of InnerBrush, so the stored brush is not changed by
 * it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

namespace A {
    /// <summary>
    /// Wraps a WPF brush with an opacity for drawing. It compares equal by Opacity and Color, and
    /// wrappers built from a brush, whose Color stays default and whose inner brush is their own
    /// clone, are equal only to themselves.
    /// </summary>
    internal class MediaBrush2D : IBrush2D, IPathColor, IDisposable, IEquatable<IPathColor> {
        // Fields
        private readonly double _opacity;
        private readonly TextureMappingMode _mappingMode;
        private Color _color;
        private int _colorCode;
        private bool _isTransparent;
        private bool _alphaBlend;
        private Brush _innerBrush;

        // Constructors
        public MediaBrush2D(Color color, double opacity) {
            this.Color = color;
            // Only an alpha of exactly 0 marks the brush transparent; alpha 1 still counts as
            // visible.
            this.IsTransparent = (this.Color.A == 0);
            this.AlphaBlend = true;
            this.InnerBrush = new SolidColorBrush(color) {
                Opacity = opacity
            };
            this._opacity = opacity;
        }

        public MediaBrush2D(Brush brush, double opacity, TextureMappingMode mappingMode = TextureMappingMode.PerScreen) {
            // Cloning lets the opacity be changed without touching the caller's brush, which may
            // be frozen. Opacities multiply: a brush at 0.5 with opacity 0.8 ends at 0.4, and that
            // product is what Opacity and equality use.
            this.InnerBrush = brush.Clone();
            this.InnerBrush.Opacity *= opacity;
            this._opacity = this.InnerBrush.Opacity;
            this._mappingMode = mappingMode;
        }


        // Properties
        public double Opacity {
            get {
                return this._opacity;
            }
        }

        public Color Color {
            get {
                return this._color;
            }
            private set {
                this._color = value;
            }
        }

        public int ColorCode {
            get {
                return this._colorCode;
            }
            private set {
                this._colorCode = value;
            }
        }

        public bool IsTransparent {
            get {
                return this._isTransparent;
            }
            private set {
                this._isTransparent = value;
            }
        }

        public bool AlphaBlend {
            get {
                return this._alphaBlend;
            }
            private set {
                this._alphaBlend = value;
            }
        }

        public Brush InnerBrush {
            get {
                return this._innerBrush;
            }
            private set {
                this._innerBrush = value;
            }
        }

        // Methods
        public Brush GetTransformedBrush(Rect rect, Rect viewport, double angle) {
            Brush brush = this.InnerBrush.Clone();
            LinearGradientBrush linearGradientBrush = brush as LinearGradientBrush;
            RadialGradientBrush radialGradientBrush = brush as RadialGradientBrush;
            if (linearGradientBrush != null || radialGradientBrush != null) {
                Point startPoint = (linearGradientBrush != null) ? linearGradientBrush.StartPoint : radialGradientBrush.Center;
                Point endPoint = (linearGradientBrush != null) ? linearGradientBrush.EndPoint : radialGradientBrush.GradientOrigin;
                // Angles are matched within double.Epsilon, so only exact quarter turns (pi/2, pi,
                // 3pi/2) reorient the gradient, and any other nonzero angle leaves the points as
                // they are. At 3pi/2 both steps run: X and Y are swapped, then start and end are
                // exchanged.
                if (Math.Abs(angle) > double.Epsilon) {
                    if (Math.Abs(angle - Math.PI / 2) < double.Epsilon || Math.Abs(angle - Math.PI * 3 / 2) < double.Epsilon) {
                        startPoint = new Point(startPoint.Y, startPoint.X);
                        endPoint = new Point(endPoint.Y, endPoint.X);
                    }
                    if (Math.Abs(angle - Math.PI) < double.Epsilon || Math.Abs(angle - Math.PI * 3 / 2) < double.Epsilon) {
                        Point swapped = startPoint;
                        startPoint = endPoint;
                        endPoint = swapped;
                    }
                }
                double width = viewport.Width;
                double height = viewport.Height;
                // Offsets are edge distances as a fraction of the viewport size, and scales are
                // rect size over viewport size. Example: viewport height 200 and rect height 100
                // lying 50 below the viewport top give offsetY 0.25 and scaleY 0.5, so gradient Y
                // 0 maps to -0.25 and Y 1 to 0.25. Because of Math.Abs, a rect 50 above the top
                // gives the same offset.
                double offsetY = this.GetRelativeOffset(Math.Abs(viewport.Top - rect.Top), height);
                double offsetX = this.GetRelativeOffset(Math.Abs(viewport.Left - rect.Left), width);
                double scaleY = rect.Height / height;
                double scaleX = rect.Width / width;
                double x = this.ScaleAndShift(scaleX, startPoint.X, offsetX);
                double y = this.ScaleAndShift(scaleY, startPoint.Y, offsetY);
                double x2 = this.ScaleAndShift(scaleX, endPoint.X, offsetX);
                double y2 = this.ScaleAndShift(scaleY, endPoint.Y, offsetY);
                startPoint = new Point(x, y);
                endPoint = new Point(x2, y2);
                if (linearGradientBrush != null) {
                    linearGradientBrush.StartPoint = startPoint;
                    linearGradientBrush.EndPoint = endPoint;
                } else {
                    radialGradientBrush.Center = startPoint;
                    radialGradientBrush.GradientOrigin = endPoint;
                    // Radii are scaled like the points but not shifted.
                    radialGradientBrush.RadiusX *= scaleX;
                    radialGradientBrush.RadiusY *= scaleY;
                }
            }
            // Freezing makes the clone read-only and shareable across threads. A non-gradient
            // brush comes back as a frozen, otherwise unchanged clone.
            brush.Freeze();
            return brush;
        }

        private double GetRelativeOffset(double offset, double length) {
            // Equals offset divided by length. Offset 50 over length 200 gives 200/50 = 4, then
            // 100/4 = 25, then 25/100 = 0.25. A zero offset yields infinity in the middle and so
            // 0.
            return 100 / (length / offset) / 100;
        }

        private double ScaleAndShift(double scale, double value, double offset) {
            return scale * value - offset;
        }

        public void Dispose() {
        }

        public bool Equals(IPathColor other) {
            // Any IPathColor that is not a MediaBrush2D, such as a TextureBrush2D, becomes null
            // and compares unequal.
            return EqualsCore(other as MediaBrush2D);
        }

        public override bool Equals(object obj) {
            return EqualsCore(obj as MediaBrush2D);
        }

        protected bool EqualsCore(MediaBrush2D other) {
            if (other == null) {
                return false;
            }
            if (this.Opacity.Equals(other.Opacity)) {
                // Opacity is compared as an exact double, so wrappers at 0.3 and at 0.1 + 0.2 are
                // unequal, because the latter is 0.30000000000000004.
                return this.Color.Equals(other.Color) && (this.Color != default(Color) || this.InnerBrush == other.InnerBrush);
            }
            return false;
        }

        /// <summary>
        /// Uses Opacity and Color, which objects that are equal share, so they always hash equally.
        /// </summary>
        public override int GetHashCode() {
            return this.Opacity.GetHashCode() * 397 ^ this.Color.GetHashCode();
        }
    }
}
