using System;
using System.Linq;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.Models
{
    /// <summary>
    /// A row of a Fibonacci table: the line at <see cref="LineLevel"/> and the band from it to
    /// <see cref="NextLineLevel"/>, both ratios of the move between the study's two points.
    /// </summary>
    public class FibLevel : IFibLevel
    {
        /// <summary>
        /// The retracement ratios, counted back from the second point (0) to the first (1).
        /// </summary>
        public static readonly double[] RetracementLevels = { 0, 0.236, 0.382, 0.5, 0.618, 0.786, 1 };

        /// <summary>
        /// The extension ratios, counted from the first point (0) through the second (1) and beyond.
        /// </summary>
        public static readonly double[] ExtensionLevels = { 0, 0.382, 0.618, 1, 1.618, 2.618 };

        public double LineLevel { get; set; }

        public double NextLineLevel { get; set; }

        /// <summary>
        /// The rows of the ratios: each band reaches to the next ratio, the last one to itself.
        /// </summary>
        public static FibLevel[] FromRatios(double[] ratios)
        {
            return ratios.Select((ratio, i) => new FibLevel { LineLevel = ratio, NextLineLevel = ratios[Math.Min(i + 1, ratios.Length - 1)] }).ToArray();
        }

        /// <summary>
        /// The value at a ratio of the move from the first value to the second: a retracement
        /// counts back from the second, an extension forward from the first.
        /// </summary>
        public static double GetValue(double ratio, double first, double second, bool isExtension)
        {
            return isExtension ? first + (second - first) * ratio : second - (second - first) * ratio;
        }
    }
}
