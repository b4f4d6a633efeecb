using System;

using SciChart.Core.Utility;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Gets or sets arguments to data distribution calculation
    /// </summary>
    public class UniformDataDistributionArgs<TY>
        where TY : IComparable
    {
        /// <summary>
        /// Initializes a new instance of <see cref="UniformDataDistributionArgs"/>
        /// </summary>
        /// <param name="doesYDataContainNaN">Bool indicating whether Y-values collection contains NaN values</param>
        public UniformDataDistributionArgs(bool doesYDataContainNaN)
        {
            // This overload carries no expected Y range, so the bounds are cleared below.
            DoesYDataContainNaN = doesYDataContainNaN;

            // Null on both sides means no expected Y range is supplied for this distribution.
            ExpectedYMin = ExpectedYMax = null;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UniformDataDistributionArgs"/>
        /// </summary>
        /// <param name="doesYDataContainNaN">Bool indicating whether Y-values collection contains NaN values</param>
        /// <param name="doesYDataContainBoundaryValues">Bool indicating whether Y-values collection contains spearator datapoints</param>
        public UniformDataDistributionArgs(bool doesYDataContainNaN, bool doesYDataContainBoundaryValues) : this(doesYDataContainNaN)
        {
            // The chained constructor has already set the NaN flag and cleared both expected
            // bounds to null.
            DoesYDataContainBoundaryValues = doesYDataContainBoundaryValues;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UniformDataDistributionArgs"/>
        /// </summary>
        /// <param name="doesYDataContainNaN">Bool indicating whether Y-data values collection contains NaN values</param>
        /// <param name="doesYDataContainBoundaryValues">Bool indicating whether Y-data values collection contains boundary values</param>
        /// <param name="expectedYMin">The minimum Y-value that should be enumerated from <see cref="IUniformDataSeries.YData"/></param>
        /// <param name="expectedYMax">The maximum Y-value that should be enumerated from <see cref="IUniformDataSeries.YData"/></param>
        public UniformDataDistributionArgs(
            bool doesYDataContainNaN,
            bool doesYDataContainBoundaryValues,
            TY expectedYMin,
            TY expectedYMax) : this(doesYDataContainNaN, expectedYMin, expectedYMax)
        {
            // This runs after the chained constructor has already stored the bounds and validated
            // their order. Boundary values therefore never affect the range check.
            DoesYDataContainBoundaryValues = doesYDataContainBoundaryValues;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UniformDataDistributionArgs"/>
        /// </summary>
        /// <param name="doesYDataContainNaN">Bool indicating whether Y-data values collection contains NaN values</param>
        /// <param name="expectedYMin">The minimum Y-value that should be enumerated from <see cref="IUniformDataSeries.YData"/></param>
        /// <param name="expectedYMax">The maximum Y-value that should be enumerated from <see cref="IUniformDataSeries.YData"/></param>
        public UniformDataDistributionArgs(
            bool doesYDataContainNaN,
            TY expectedYMin,
            TY expectedYMax)
        {
            // This overload does not chain to another constructor, so
            // DoesYDataContainBoundaryValues keeps its default of false unless the four-argument
            // overload sets it afterwards.
            DoesYDataContainNaN = doesYDataContainNaN;
            
            ExpectedYMin = expectedYMin;
            ExpectedYMax = expectedYMax;

            // The ordering check runs only when both bounds are given. A single null bound, or
            // both null, is accepted, and an unbounded side is left unchecked.
            if(expectedYMin != null && expectedYMax != null)
            {
                // Throws when expectedYMax is less than expectedYMin. Equal bounds pass, so a
                // range of zero width such as 5..5 is allowed.
                new GuardConstraint(expectedYMax, StringResources.GetString(229592)).IsGreaterThanOrEqualTo(expectedYMin);
            }
        }

        /// <summary>
        /// Gets a bool indicating whether Y-values collection contains NaN values
        /// </summary>
        public bool DoesYDataContainNaN { get; }

        /// <summary>
        /// Gets a bool indicating whether Y-values collection contains boundary values
        /// </summary>
        public bool DoesYDataContainBoundaryValues { get; }

        /// <summary>
        /// Gets the expected minimum Y-value of accumulated dataset
        /// </summary>
        /// <remarks>
        /// The expected minimum Y-value of accumulated dataset
        /// </remarks>
        public IComparable ExpectedYMin { get; }

        /// <summary>
        /// Gets the expected maximum Y-value of accumulated dataset
        /// </summary>
        /// <remarks>
        /// The expected maximum Y-value of accumulated dataset
        /// </remarks>
        public IComparable ExpectedYMax { get; }
    }
}
