/*
 * Positions a pitchfork line by copying the four given coordinates onto both its drawn line and
 * its ghost line.
 */
using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    /// <summary>
    /// Represents a Pitchfork on the UI. 
    /// </summary>
    public class PitchforkExtendedLineAnnotation : ExtendedLineAnnotation
    {
        /// <summary>
        /// Endpoints are taken from the coordinates unchanged; no extension or offset is applied
        /// here.
        /// </summary>
        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            _line.X1 = coordinates.X1Coord;
            _line.Y1 = coordinates.Y1Coord;
            _line.X2 = coordinates.X2Coord;
            _line.Y2 = coordinates.Y2Coord;
            
            // The ghost line gets identical endpoints, so it lies exactly over the drawn line.
            _ghostLine.X1 = coordinates.X1Coord;
            _ghostLine.Y1 = coordinates.Y1Coord;
            _ghostLine.X2 = coordinates.X2Coord;
            _ghostLine.Y2 = coordinates.Y2Coord;
        }
    }
}
