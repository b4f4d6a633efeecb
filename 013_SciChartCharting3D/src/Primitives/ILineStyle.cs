/*
 * Line stroke style made of a colour, a float thickness, two float values X1 and X2, and a dash
 * array of doubles.
 */
namespace SciChart.Charting3D.Primitives
{
    using System.Windows.Media;

    public interface ILineStyle
    {
        Color Stroke { get; set; }

        float StrokeThickness { get; set; }

        float X1 { get; set; }

        float X2 { get; set; }

        double[] StrokeDashArray { get; set; }
    }
}
