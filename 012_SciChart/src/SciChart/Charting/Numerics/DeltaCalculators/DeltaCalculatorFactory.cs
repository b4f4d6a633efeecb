using System;

namespace SciChart.Charting.Numerics.DeltaCalculators
{
    /// <summary>
    /// Contains a list of properties for getting reference to <see cref="IDeltaCalculator"/> implementations
    /// </summary>
    public static class DeltaCalculatorFactory
    {
        /// <summary>
        /// Gets numeric calculator
        /// </summary>
        public static IDeltaCalculator Numeric
        {
            // Returns a shared instance, so every numeric axis gets the same calculator object.
            get { return DefaultDeltaCalculator.Instance; }
        }

        /// <summary>
        /// Gets DateTime calculator
        /// </summary>
        public static IDateDeltaCalculator DateTime
        {
            get { return DateTimeDeltaCalculator.Instance; }
        }

        /// <summary>
        /// Gets logarithmic calculator
        /// </summary>
        public static IDeltaCalculator Logarithmic
        {
            // The logarithmic instance is shared and has settable LogarithmicBase and UseLogTicks,
            // so a change made through one axis is seen by all callers.
            get { return LogarithmicDeltaCalculator.Instance; }
        }

        /// <summary>
        /// Gets TimeSpan calculator
        /// </summary>
        public static IDateDeltaCalculator TimeSpan
        {
            get { return TicksDeltaCalculator.Instance; }
        }
    }
}
