using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace SciChart.Core.Utility.Mouse
{
    /// <summary>
    /// Compatibility extensions to resolve the 'ManipulationExtentions' references
    /// </summary>
    public static class ManipulationCompatibilityExtensions
    {
        /// <summary>
        /// Compatibility extension to resolve the 'ManipulationExtentions' references
        /// </summary>
        public static Point ManipulationOrigin(this ManipulationStartedEventArgs args)
        {
            // A null argument yields the origin point (0,0) rather than throwing, so callers need
            // no null check.
            return args == null ? new Point(0, 0) : args.ManipulationOrigin;
        }
        /// <summary>
        /// Compatibility extension to resolve the 'ManipulationExtentions' references
        /// </summary>
        public static Point ManipulationOrigin(this ManipulationDeltaEventArgs args)
        {
            // Same default as the started-event overload: null gives (0,0).
            return args == null ? new Point(0, 0) : args.ManipulationOrigin;
        }
        /// <summary>
        /// Compatibility extension to resolve the 'ManipulationExtentions' references
        /// </summary>
        public static ManipulationDelta CumulativeManipulation(this ManipulationDeltaEventArgs args)
        {
            // Unlike the origin accessors, null input gives null here, so callers must check
            // before reading members.
            return args == null ? null : args.CumulativeManipulation;
        }

        /// <summary>
        /// Compatibility extension to resolve the 'ManipulationExtentions' references
        /// </summary>
        public static ManipulationDelta DeltaManipulation(this ManipulationDeltaEventArgs args)
        {
            // Returns null for null input; no zero delta is substituted.
            return args == null ? null : args.DeltaManipulation;
        }

        /// <summary>
        /// Compatibility extension to resolve the 'ManipulationExtentions' references
        /// </summary>
        public static IEnumerable<IManipulator> Manipulators(this ManipulationDeltaEventArgs args)
        {
            // Null input gives a null sequence, not an empty one, so enumerating without a check
            // throws.
            return args == null ? null : args.Manipulators;
        }
    }
}
