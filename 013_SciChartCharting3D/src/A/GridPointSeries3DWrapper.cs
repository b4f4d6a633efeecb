/*
 * Exposes a grid data series as an IGridPointSeries3D whose values and axis coordinates are read
 * as doubles. The constructor captures the series' Z and X sizes and wraps its internal array with
 * those dimensions, so a later resize of the series does not show here. GetX and GetZ each convert
 * one axis value through a per-type math object. IsDirty reads and writes the series' own flag.
 */
using SciChart.Charting3D.Model;
using SciChart.Data;
using System;

namespace A {
	internal class GridPointSeries3DWrapper<TX, TY, TZ> : IGridPointSeries3D, IPointSeries3D, IDisposable where TX : IComparable where TY : IComparable where TZ : IComparable {
		private static readonly SciChart.Data.Numerics.GenericMath.IMath<TX> xMath = ERB.HB<TX>();

		private static readonly SciChart.Data.Numerics.GenericMath.IMath<TZ> zMath = ERB.HB<TZ>();

		private readonly BaseGridDataSeries3D<TX, TY, TZ> dataSeries;

		private int countZ;

		private int countX;

		private readonly DoubleDoubleList<TY> values;

		/// <summary>
		/// A lock object owned only by this wrapper, separate from the series' lock; no code in
		/// this class takes it.
		/// </summary>
		private readonly object syncRoot = new object();

		public int CountZ
		{
			get
			{
				return this.countZ;
			}
			private set
			{
				this.countZ = value;
			}
		}

		public int CountX
		{
			get
			{
				return this.countX;
			}
			private set
			{
				this.countX = value;
			}
		}

		public IDoubleDoubleList Values
		{
			get
			{
				return this.values;
			}
		}

		public GridPointSeries3DWrapper(BaseGridDataSeries3D<TX, TY, TZ> dataSeries)
		{
			this.dataSeries = dataSeries;
			this.values = new DoubleDoubleList<TY>(this.dataSeries.InternalArray, this.dataSeries.ZSize, this.dataSeries.XSize);
			this.CountZ = this.dataSeries.ZSize;
			this.CountX = this.dataSeries.XSize;
		}

		public void Dispose()
		{
		}

		public double GetX(int j)
		{
			return GridPointSeries3DWrapper<TX, TY, TZ>.xMath.ToDouble(this.dataSeries.GetX(j));
		}

		public double GetZ(int i)
		{
			return GridPointSeries3DWrapper<TX, TY, TZ>.zMath.ToDouble(this.dataSeries.GetZ(i));
		}

		public object SyncRoot
		{
			get
			{
				return this.syncRoot;
			}
		}

		public bool IsDirty
		{
			get
			{
				return this.dataSeries.IsDirty;
			}
			set
			{
				this.dataSeries.IsDirty = value;
			}
		}
	}
}
