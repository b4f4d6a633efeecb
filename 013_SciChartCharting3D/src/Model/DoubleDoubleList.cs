using System;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Reads a jagged array of rows as doubles, without copying it: [i, j] is row i, column j.
    /// </summary>
    internal class DoubleDoubleList<T> : IDoubleDoubleList where T : IComparable
    {
        private static readonly IMath<T> TMath = GenericMathExt<T>.Math;

        private readonly T[][] _inputArray;

        public DoubleDoubleList(T[][] inputArray, int countI, int countJ)
        {
            _inputArray = inputArray;
            CountI = countI;
            CountJ = countJ;
        }

        public int CountI { get; }

        public int CountJ { get; }

        public double this[int i, int j]
        {
            get { return TMath.ToDouble(_inputArray[i][j]); }
        }

        public Array InnerArray
        {
            get { return _inputArray; }
        }
    }
}
