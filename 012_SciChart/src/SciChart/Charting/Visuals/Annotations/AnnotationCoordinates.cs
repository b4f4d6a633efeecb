namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// Defines coordinates of the <see cref="ShapeAnnotation"/>
    /// </summary>
    public struct AnnotationCoordinates
    {
        public double X1Coord;
        public double X2Coord;
        public double Y1Coord;
        public double Y2Coord;
        /// <summary>
        /// Offsets are stored separately from the four coordinates.
        /// </summary>
        public double YOffset;
        public double XOffset;
    }
}
