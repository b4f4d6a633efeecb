using System;

namespace SciChart.Charting3D.Extensions
{
    internal static class ArrayExtensions
    {
        /// <summary>
        /// A new array from the factory when an update is needed, else the array as it is.
        /// </summary>
        internal static T[] UpdateArray<T>(this T[] array, bool needsUpdate, Func<T[]> create)
        {
            return needsUpdate ? create() : array;
        }
    }
}
