namespace SciChart.Charting.DrawingTools
{
    /// <summary>
    /// The names the drawing tools register their dependency properties under.
    /// </summary>
    internal static class Strings
    {
        public const string Id = "Id";
        public const string BasePointsCount = "BasePointsCount";
        public const string Stroke = "Stroke";
        public const string StrokeThickness = "StrokeThickness";
        public const string Fill = "Fill";
        public const string InitialBasePoints = "InitialBasePoints";
    }
}
