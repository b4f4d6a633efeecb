/*
 * Converts a double coordinate calculator into a BRATETORCoordinateCalculator built from its
 * visible minimum, visible maximum and size.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Extensions
{
    internal static class CoordinateCalculatorExtensions
    {
        /// <summary>
        /// The static constructor runs before the first conversion, so
        /// BRATETORDllLoader.InitNativeLibs is always called before any calculator is built.
        /// </summary>
        static CoordinateCalculatorExtensions()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        internal static BRATETORCoordinateCalculator ToBRATETORCoordinateCalculatorBase(this ICoordinateCalculator<double> calc)
        {
            return new BRATETORCoordinateCalculator(calc.VisibleMin, calc.VisibleMax, calc.Size);
        }
    }
}
