using System;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Index search over evenly spaced X values, given by the first X value and the step, with no X
    /// array to read.
    /// </summary>
    public static class UniformIndexMath
    {
        /// <summary>
        /// The index of the point at or around <paramref name="x"/>; it may lie outside the data.
        /// Exact gives -1 unless x falls on a point.
        /// </summary>
        public static int GetNearestIndex(double xStart, double xStep, double x, SearchIndexMode searchMode)
        {
            var position = (x - xStart) / xStep;
            switch (searchMode)
            {
                case SearchIndexMode.RoundDown:
                    return (int)Math.Floor(position);
                case SearchIndexMode.RoundUp:
                    return (int)Math.Ceiling(position);
                case SearchIndexMode.Nearest:
                    return (int)Math.Round(position, MidpointRounding.AwayFromZero);
                default:
                    return position == Math.Floor(position) ? (int)position : -1;
            }
        }
    }
}
