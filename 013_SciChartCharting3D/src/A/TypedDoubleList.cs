/*
 * Presents a typed array as a read-only list of doubles limited to a given count. Single elements
 * are converted through a per-type math object, and whole runs go through DoubleArrayConverter.
 */
using SciChart.Charting3D.Model;
using System;
using System.Runtime.CompilerServices;

namespace A {
	internal class TypedDoubleList<T> : IDoubleList where T : IComparable {
		private static readonly SciChart.Data.Numerics.GenericMath.IMath<T> math = ERB.HB<T>();

		private readonly T[] values;

		private readonly int count;

		public int Count
		{
			get
			{
				return count;
			}
		}

		public double this[int index]
		{
			get
			{
				return TypedDoubleList<T>.math.ToDouble(values[index]);
			}
		}

		public TypedDoubleList(T[] values, int count)
		{
			this.count = count;
			this.values = values;
		}

		public void GetAsDoubles(double[] outputArray)
		{
			// The output array must hold at least Count elements.
			DoubleArrayConverter.CopyToDoubles<T>(values, outputArray, count);
		}
	}
}
