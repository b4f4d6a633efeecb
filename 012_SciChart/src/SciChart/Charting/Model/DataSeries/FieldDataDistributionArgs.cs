using System;

using SciChart.Data.Model;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Encapsulates data bundle that describes field dataset properties
    /// </summary>
    public class FieldDataDistributionArgs
    {
        /// <summary>
        /// Gets or sets magnitude values range
        /// </summary>
        public DoubleRange MagnitudeRange { get; set; }

        /// <summary>
        /// Gets or sets X-values range
        /// </summary>
        public DoubleRange XRange { get; set; }

        /// <summary>
        /// Gets or sets Y-values range
        /// </summary>
        public DoubleRange YRange { get; set; }

        /// <summary>
        /// Gets or sets array of precomputed magnitude values
        /// </summary>
        public double[] PrecomputedMagnitudes { get; set; }

        /// <summary>
        /// Gets or sets bool indicating whether dataset is stationary - X,Y-values remain unchanged
        /// </summary>
        public bool IsStationary { get; set; }

        /// <summary>
        /// Range of values that should be replaced entirely
        /// </summary>
        public IndexRange ChangedIndexRange { get; set; }

        /// <summary>
        /// Indicates whether complete replace of range occured
        /// </summary>
        public bool IsFullReplace { get; set; }
    }
}
