using System.Linq;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Drawing.Common;

namespace SciChart.Charting
{
    /// <summary>
    /// Pens made from styled shapes, so that gridlines and series lines are styled in XAML.
    /// </summary>
    public static class RenderContextExtensions
    {
        /// <summary>
        /// A pen of the shape's solid Stroke, StrokeThickness, Opacity, StrokeDashArray and end
        /// cap; null when the shape has no solid stroke.
        /// </summary>
        public static IPen2D GetStyledPen(this IRenderContext2D renderContext, Shape styledShape, bool antiAliasing)
        {
            var stroke = styledShape?.Stroke as SolidColorBrush;
            if (stroke == null)
            {
                return null;
            }
            var dashes = styledShape.StrokeDashArray == null || styledShape.StrokeDashArray.Count == 0 ? null : styledShape.StrokeDashArray.ToArray();
            return renderContext.CreatePen(stroke.Color, antiAliasing, (float)styledShape.StrokeThickness, styledShape.Opacity * stroke.Opacity, dashes, styledShape.StrokeEndLineCap);
        }

        /// <summary>
        /// A pen of the stroke style as it is.
        /// </summary>
        internal static IPen2D CreatePen(IRenderContext2D renderContext, StrokeStyle strokeStyle)
        {
            return renderContext.CreatePen(strokeStyle.Stroke, strokeStyle.AntiAliasing, (float)strokeStyle.StrokeThickness, strokeStyle.Opacity, strokeStyle.StrokeDashArray, strokeStyle.StrokeLineCap);
        }
    }
}
