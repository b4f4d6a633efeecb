/// <summary>
/// The stroke a line is drawn with.
/// </summary>
internal class StrokeHelper
{
    /// <summary>
    /// Whether a stroke of the series is drawn anti-aliased: as the series asks.
    /// </summary>
    public static bool IsAntiAliased(double strokeThickness, bool antiAliasing)
    {
        return antiAliasing;
    }

    /// <summary>
    /// The thickness handed to the native engine for a line of the series' stroke thickness. The
    /// engine draws at the thickness it is given.
    /// </summary>
    public static float GetStrokeThickness(bool isAntiAliased, bool isDigitalLine, float strokeThickness)
    {
        return strokeThickness;
    }

    public static float CalculateTransformedThickness(object renderContext, bool isAntiAliased, bool isDigitalLine, double strokeThickness)
    {
        return GetStrokeThickness(isAntiAliased, isDigitalLine, (float)strokeThickness);
    }
}
