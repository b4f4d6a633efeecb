/*
 * Value arithmetic over any IComparable type: the distance between two values, the value at an
 * offset, and the closest available value.
 */
using System;
using System.Windows;

namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    public interface IDiscontinuousHelper<T> where T : IComparable 
    {
        /// <summary>
        /// includeEnd defaults to false, so callers can leave it out.
        /// </summary>
        double GetDiffBetweenValues(T startValue, T endValue, bool includeEnd = false);

        T GetValueByOffset(T startValue, double offset);

        T FindClosestAvailableValue(T value, bool toBigger);
    }
}
