namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Converts to QDC or RDC, blends with an RDC by a double ratio, and exposes four int channels.
    /// </summary>
    internal interface IColorValue
    {
        QDC ToFloatColor();
        RDC ToByteColor();
        RDC Blend(RDC other, double ratio);
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
        int Alpha { get; set; }

    }
}
