/*
 * A plain struct holding, for each trend-line end X1, X2, Y1 and Y2, a data value and a snapped
 * value.
 */
namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// Defines coordinates of the <see cref="TrendLineAnnotation"/>
    /// </summary>
    public struct TrendLineCoordinates
    {
        public double X1DataValue;

        public double X2DataValue;

        public double Y1DataValue;

        public double Y2DataValue;

        /// <summary>
        /// The snapped fields sit alongside the data values, and a default-constructed struct
        /// leaves all eight at zero.
        /// </summary>
        public double X1Snapped;

        public double X2Snapped;

        public double Y1Snapped;

        public double Y2Snapped;
    }
}
