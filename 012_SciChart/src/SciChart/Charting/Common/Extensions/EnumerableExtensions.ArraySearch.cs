using System;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting.Common.Extensions
{
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// The array counterpart of the list search: whichever of the left and right indices holds
        /// the value closest to <paramref name="value"/>; a value exactly between them resolves to
        /// the right index.
        /// </summary>
        private static int FindClosestIndex<T>(T[] array, int count, int left, int right, T value, IMath<T> math) where T : IComparable
        {
            if (left > right)
            {
                int temp = right;
                right = left;
                left = temp;
            }

            right = ValueSwapper.Clamp(right, 0, count - 1);
            left = ValueSwapper.Clamp(left, 0, count - 1);

            double doubleLeft = math.ToDouble(array[left]);
            double doubleRight = math.ToDouble(array[right]);
            double doubleValue = math.ToDouble(value);

            return doubleValue - doubleLeft >= doubleRight - doubleValue ? right : left;
        }
    }
}
