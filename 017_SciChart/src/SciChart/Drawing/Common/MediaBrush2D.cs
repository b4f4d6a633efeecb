/*
 * Wraps a WPF brush with the opacity and colour data a renderer reads, either by building a solid
 * brush from a colour or by holding a clone of a given brush. GetRelativeBrush returns a frozen
 * copy of the held brush. For gradients, that copy's geometry is shifted and scaled from
 * viewport-relative to shape-relative coordinates, with the gradient points swapped or reversed at
 * quarter-turn angles. Each call works on its own copy, so InnerBrush never changes and one
 * wrapper can serve many shapes.
 */
namespace SciChart.Drawing.Common
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    internal class MediaBrush2D : IBrush2D
    {
        private readonly TextureMappingMode mappingMode;

        private readonly double opacity;

        private Color color;

        private int colorCode;

        private bool isTransparent;

        private bool alphaBlend;

        private Brush innerBrush;
        /// <summary>
        /// Opacity is applied to the new solid brush and stored as given; a colour with alpha 0
        /// marks the wrapper transparent.
        /// </summary>
        public MediaBrush2D(Color color, double opacity)
        {
            this.Color = color;
            this.IsTransparent = this.Color.A == 0;
            this.AlphaBlend = true;
            this.InnerBrush = new SolidColorBrush(color)
            {
                Opacity = opacity
            };
            this.opacity = opacity;
        }

        public MediaBrush2D(Brush brush, double opacity, TextureMappingMode mappingMode = TextureMappingMode.PerScreen)
        {
            // Cloning first means the multiply below changes only this wrapper's copy, not the
            // caller's brush; e.g. brush opacity 0.5 with opacity 0.5 stores 0.25.
            InnerBrush = brush.Clone();
            InnerBrush.Opacity *= opacity;
            this.opacity = InnerBrush.Opacity;
            this.mappingMode = mappingMode;
        }
        public double Opacity
        {
            get
            {
                return opacity;
            }
        }

        public Color Color
        {
            get
            {
                return this.color;
            }

            private set
            {
                color = value;
            }
        }

        public int ColorCode
        {
            get
            {
                return this.colorCode;
            }

            private set
            {
                colorCode = value;
            }
        }

        public bool IsTransparent
        {
            get
            {
                return this.isTransparent;
            }

            private set
            {
                isTransparent = value;
            }
        }

        public bool AlphaBlend
        {
            get
            {
                return this.alphaBlend;
            }

            private set
            {
                alphaBlend = value;
            }
        }

        public Brush InnerBrush
        {
            get
            {
                return innerBrush;
            }

            private set
            {
                innerBrush = value;
            }
        }
        public Brush GetRelativeBrush(Rect shapeRect, Rect viewportRect, double angle)
        {
            // Brushes that are neither linear nor radial gradients come back as a frozen copy with
            // nothing else changed.
            Brush brush = InnerBrush.Clone();
            LinearGradientBrush linearGradientBrush = brush as LinearGradientBrush;
            RadialGradientBrush radialGradientBrush = brush as RadialGradientBrush;
            if ((linearGradientBrush == null) && (radialGradientBrush == null))
            {
                brush.Freeze();
                return brush;
            }
            // A radial brush's Center and GradientOrigin stand in for the start and end points, so
            // both gradient kinds share the transform below.
            Point startPoint = (linearGradientBrush != null) ? linearGradientBrush.StartPoint : radialGradientBrush.Center;
            Point endPoint = (linearGradientBrush != null) ? linearGradientBrush.EndPoint : radialGradientBrush.GradientOrigin;
            // Comparing against double.Epsilon matches only angles of exactly 0, π/2, π and 3π/2;
            // any other angle leaves the points as they are.
            if (Math.Abs(angle) > double.Epsilon)
            {
                // At π/2 and 3π/2 the X and Y of each point swap; 3π/2 also passes the next test,
                // so it swaps axes and then reverses direction.
                if ((Math.Abs(angle - Math.PI / 2) < double.Epsilon) || (Math.Abs(angle - Math.PI * 3 / 2) < double.Epsilon))
                {
                    startPoint = new Point(startPoint.Y, startPoint.X);
                    endPoint = new Point(endPoint.Y, endPoint.X);
                }
                if ((Math.Abs(angle - Math.PI) < double.Epsilon) || (Math.Abs(angle - Math.PI * 3 / 2) < double.Epsilon))
                {
                    Point point = startPoint;
                    startPoint = endPoint;
                    endPoint = point;
                }
            }
            double width = viewportRect.Width;
            double height = viewportRect.Height;
            // Offsets are the shape's distance from the viewport edge as a fraction of the
            // viewport size; scales are shape size over viewport size.
            double offsetY = this.GetRelativeOffset(Math.Abs(viewportRect.Top - shapeRect.Top), height);
            double offsetX = this.GetRelativeOffset(Math.Abs(viewportRect.Left - shapeRect.Left), width);
            double scaleY = shapeRect.Height / height;
            double scaleX = shapeRect.Width / width;
            // Each coordinate becomes scale × coordinate − offset; e.g. viewport width 200 and
            // shape width 100 at 50 from the left give scaleX 0.5 and offsetX 0.25, so X 1 maps to
            // 0.25.
            double startX = this.ScaleCoordinate(scaleX, startPoint.X, offsetX);
            double startY = this.ScaleCoordinate(scaleY, startPoint.Y, offsetY);
            double endX = this.ScaleCoordinate(scaleX, endPoint.X, offsetX);
            double endY = this.ScaleCoordinate(scaleY, endPoint.Y, offsetY);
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
                // The radii take the same ratios, so the radial gradient spans the shape the way
                // the original spanned the viewport.
                radialGradientBrush.RadiusX *= scaleX;
                radialGradientBrush.RadiusY *= scaleY;
            }
            brush.Freeze();
            return brush;
        }

        private double GetRelativeOffset(double offset, double size)
        {
            // Works out to offset / size; e.g. offset 50 in size 200 gives 100 / 4 / 100 = 0.25,
            // and offset 0 with a positive size gives 100 / infinity = 0.
            return ((100.0 / (size / offset)) / 100.0);
        }

        private double ScaleCoordinate(double scale, double coordinate, double offset)
        {
            return ((scale * coordinate) - offset);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Anything that is not a MediaBrush2D, null included, compares unequal.
        /// </summary>
        public bool Equals(IPathColor other)
        {
            return this.EqualsCore(other as MediaBrush2D);
        }

        public override bool Equals(object obj)
        {
            return this.EqualsCore(obj as MediaBrush2D);
        }

        /// <summary>
        /// Equality uses opacity and colour; wrappers built from a brush leave the colour default
        /// and hold their own clone of it, so each is equal only to itself.
        /// </summary>
        protected bool EqualsCore(MediaBrush2D other)
        {
            if (other == null)
            {
                return false;
            }
            bool sameOpacity = this.Opacity.Equals(other.Opacity);
            if (sameOpacity)
            {
                return this.Color.Equals(other.Color) && ((this.Color != default(Color)) || (this.InnerBrush == other.InnerBrush));
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Built from opacity and colour, which equal wrappers share, so they hash alike.
            return (this.Opacity.GetHashCode() * 397) ^ this.Color.GetHashCode();
        }

    }
}
