/*
 * Text style for 3D labels: a font family as a string, a float size, two colours and a
 * TextAlignment mode.
 */
namespace SciChart.Charting3D.Primitives
{
    using System.Windows.Media;

    public interface ITextStyle
    {
        string FontFamily { get; set; }

        float FontSize { get; set; }

        Color Foreground { get; set; }

        Color BackgroundColor { get; set; }

        TextAlignment Alignment { get; set; }
    }
}
