namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// For <see cref="IAnnotation"/>s, determines how X1,X2,Y1,Y2 coordinates are defined as either Absolute (in UV Space) or Relative (in plot area relative coordinates)
    /// </summary>
    public enum AnnotationCoordinateMode
    {
        /// <summary>
        /// Coordinates are defined as UnitValue coordinate space (pass through, or data-value coordinate transformation cannot be applied)
        /// </summary>
        Absolute = 0,

        /// <summary>
        /// Coordinates are defined as relative coordinates – between 0 and 1 in XY, X-Only (Y is relative) or Y-Only (X is relative)
        /// </summary>
        Relative = 1,

        /// <summary>
        /// Explicit numeric values keep stored or bound modes stable even if the members are
        /// reordered.
        /// </summary>
        RelativeX = 2,

        RelativeY = 3
    }
}
