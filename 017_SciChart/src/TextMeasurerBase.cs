using System.Windows;
using System.Windows.Media;

/// <summary>
/// MeasureText only returns a size. CreateTextLayout also takes a color because it produces sprites.
/// </summary>
internal interface TextMeasurerBase
{
    Size MeasureText(string text, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle);

    TextLayoutBase CreateTextLayout(string text, Color color, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle);
}
