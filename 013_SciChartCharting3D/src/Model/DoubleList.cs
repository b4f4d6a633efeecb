/*
 * Presents a typed array as a read-only list of doubles, converting one element per indexer read
 * through a generic math helper, or the leading elements in bulk through a conversion factory.
 */
using System;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting3D.Model
{
    internal class DoubleList<T> : IDoubleList  where T:IComparable
    {
        private static readonly IMath<T> TMath = GenericMathExt<T>.Math;

        private readonly T[] _inputArray;
        /// <summary>
        /// Logical length, which is passed as the element count for bulk conversion.
        /// </summary>
        private readonly int _count;

        public DoubleList(T[] inputArray, int count)
        {
            _count = count;
            // The array reference is kept, not copied, so later writes to it show through reads.
            _inputArray = inputArray;
        }

        public int Count
        {
            get { return _count; }
        }

        public double this[int index]
        {
            get { return TMath.ToDouble(_inputArray[index]); }
        }

        public void GetAsDoubles(double[] outputArray)
        {
            DoubleListFactory.Convert(_inputArray, outputArray, _count);
        }
    }
}
