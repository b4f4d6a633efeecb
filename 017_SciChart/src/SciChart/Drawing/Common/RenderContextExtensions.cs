using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Drawing helpers on the render contexts.
    /// </summary>
    public static class RenderContextExtensions
    {
        /// <summary>
        /// A pen drawing as the shape is styled: its stroke colour, thickness, opacity and dashes.
        /// </summary>
        public static IPen2D GetStyledPen(this IRenderContext2D renderContext, Shape style, bool antiAliasing)
        {
            var dashes = style.StrokeDashArray;
            return renderContext.CreatePen(
                style.Stroke != null ? style.Stroke.ExtractColor() : Colors.Transparent,
                antiAliasing,
                (float)style.StrokeThickness,
                style.Opacity,
                dashes != null && dashes.Count > 0 ? dashes.ToArray() : null,
                style.StrokeEndLineCap);
        }

        /// <summary>
        /// The outline of the rectangle with opposite corners <paramref name="pt1"/> and
        /// <paramref name="pt2"/>.
        /// </summary>
        public static void DrawQuad(this IRenderContext2D renderContext, IPen2D pen, Point pt1, Point pt2)
        {
            renderContext.DrawLines(pen, new[] { pt1, new Point(pt2.X, pt1.Y), pt2, new Point(pt1.X, pt2.Y), pt1 });
        }
    }
}
