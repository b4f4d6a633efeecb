namespace SciChart.Charting.Visuals.Events
{
    /// <summary>
    /// The type of <see cref="VisibleRangeLimitReachedArgs"/> indicating 
    /// how VisibleRange, Max, Min values are affected
    /// </summary>
    public enum SelectedRangeEventType
    {
        /// <summary>
        /// VisibleRange was changed externally
        /// </summary>
        ExternalSource,
        /// <summary>
        /// Occurs when seletingRange to drag
        /// </summary>
        Drag,
        /// <summary>
        /// Occurs when seletingRange to resize
        /// </summary>
        Resize,
        /// <summary>
        /// Occurs when seletingRange to move
        /// </summary>
        Moved
    }
}
