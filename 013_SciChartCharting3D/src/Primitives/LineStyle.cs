/*
 * Turns a styled WPF Line into a plain LineStyle record holding stroke color, scaled thickness, X
 * endpoints and dash pattern, and reuses an earlier record when the line's style and theme have
 * not changed.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using ThemeManager = SciChart.Charting.ThemeManager;

namespace SciChart.Charting3D.Primitives
{
    public class LineStyle : ILineStyle
    {
        public Color Stroke { get; set; }
        public float StrokeThickness { get; set; }
        public float X1 { get; set; }
        public float X2 { get; set; }
        public double[] StrokeDashArray { get; set; }

        /// <summary>
        /// Returns existingLineStyle as it is only when the line already has this style, its theme
        /// equals currentTheme and existingLineStyle is not null; in every other case the line is
        /// restyled and its resolved values are read back into a new record.
        /// </summary>
        public static LineStyle FromStyle(Line line, LineStyle existingLineStyle, Style style, string currentTheme)
        {
            if (line.Style == style)
            {
                if (ThemeManager.GetTheme(line) == currentTheme && existingLineStyle != null)
                {
                    return existingLineStyle;
                }
            }
            line.Style = style;
            ThemeManager.SetTheme(line, currentTheme);
            // The thickness is multiplied by the device scaling factor, so a thickness of 1 at a
            // factor of 1.5 becomes 1.5.
            var scale = DeviceCaps.GetScalingFactor(line);
            return new LineStyle
            {
                Stroke = line.Stroke.ExtractColor(),
                StrokeThickness = (float)line.StrokeThickness * scale,
                X1 = (float)line.X1,
                X2 = (float)line.X2,
                StrokeDashArray = line.StrokeDashArray.ToArray()
            };
        }

        public override string ToString()
        {
            return string.Format(
                "LineStyle: X1={0}, X2={1}, Stroke={2}, StrokeThickness={3}, StrokeDashArray={4}",
                X1, X2, Stroke, StrokeThickness,StrokeDashArray);
        }
    }
}
