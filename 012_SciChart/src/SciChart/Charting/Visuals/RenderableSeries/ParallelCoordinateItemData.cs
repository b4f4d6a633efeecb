namespace SciChart.Charting.Visuals.RenderableSeries
{

    /// <summary>
    /// Immutable pair of a source item and its values, one per parallel axis; Values hands out the
    /// stored array itself, so callers can still change its elements.
    /// </summary>
    public struct ParallelCoordinateItemData
    {
        /// <summary>
        /// Defines the source
        /// </summary>
        private readonly object source;

        /// <summary>
        /// Defines the values
        /// </summary>
        private readonly double[] values;

        /// <summary>
        /// Gets the Source
        /// </summary>
        public object Source
        {
            [SecondaryMarker]
            get { return this.source; }
        }

        /// <summary>
        /// Gets the Values
        /// </summary>
        public double[] Values
        {
            [SecondaryMarker]
            get { return this.values; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParallelCoordinateItemData"/> struct.
        /// </summary>
        /// <param name="source">The source<see cref="object"/></param>
        /// <param name="values">The values<see cref="double[]"/></param>
        public ParallelCoordinateItemData(object source, double[] values)
        {
            // Clears every field before assigning, as struct constructors in this style do; both
            // fields are then set from the arguments, null included.
            this = default(ParallelCoordinateItemData);
            this.source = source;
            this.values = values;
        }
    }
}
