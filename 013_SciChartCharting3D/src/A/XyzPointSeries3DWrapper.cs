/*
 * Wraps an XYZ data series as an IXyzPointSeries3D while holding the series' lock. The constructor
 * enters the monitor on the series' SyncRoot before it reads Count and the value arrays, and
 * Dispose exits it, so the series stays locked from construction until Dispose. Each axis becomes
 * a TypedDoubleList over the series' backing array, cut to the same count. IsDirty is read and
 * written on the series itself.
 */
using SciChart.Charting3D.Model;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using System;
using System.Threading;

namespace A {
	internal class XyzPointSeries3DWrapper<TX, TY, TZ> : IXyzPointSeries3D, IPointSeries3D, IDisposable where TX : IComparable where TY : IComparable where TZ : IComparable {
		private readonly object syncRoot;

		private readonly XyzDataSeries3D<TX, TY, TZ> dataSeries;

		private DoubleRange xRange;

		private DoubleRange yRange;

		private DoubleRange zRange;

		private readonly int count;

		private readonly SciChart.Charting3D.Model.IDoubleList xValues;

		private readonly SciChart.Charting3D.Model.IDoubleList yValues;

		private readonly SciChart.Charting3D.Model.IDoubleList zValues;

		private readonly IPointMetadata3D[] metadata;

		public object SyncRoot
		{
			get
			{
				return this.syncRoot;
			}
		}

		public DoubleRange XRange
		{
			get
			{
				return this.xRange;
			}
		}

		public DoubleRange YRange
		{
			get
			{
				return this.yRange;
			}
		}

		public DoubleRange ZRange
		{
			get
			{
				return this.zRange;
			}
		}

		public SciChart.Charting3D.Model.IDoubleList XValues
		{
			get
			{
				return this.xValues;
			}
		}

		public SciChart.Charting3D.Model.IDoubleList YValues
		{
			get
			{
				return this.yValues;
			}
		}

		public SciChart.Charting3D.Model.IDoubleList ZValues
		{
			get
			{
				return this.zValues;
			}
		}

		public IPointMetadata3D[] WValues
		{
			get
			{
				return this.metadata;
			}
		}

		public int Count
		{
			get
			{
				return this.count;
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

		public XyzPointSeries3DWrapper(XyzDataSeries3D<TX, TY, TZ> dataSeries)
		{
			this.dataSeries = dataSeries;
			this.syncRoot = dataSeries.SyncRoot;
			// A Monitor lock is owned by the thread that takes it, so Dispose must run on the
			// thread that built this wrapper; calling Exit from another thread throws
			// SynchronizationLockException.
			Monitor.Enter(this.syncRoot);
			this.count = dataSeries.Count;
			this.xValues = new TypedDoubleList<TX>(dataSeries.XValues.ToUncheckedList<TX>(), this.count);
			this.yValues = new TypedDoubleList<TY>(dataSeries.YValues.ToUncheckedList<TY>(), this.count);
			this.zValues = new TypedDoubleList<TZ>(dataSeries.ZValues.ToUncheckedList<TZ>(), this.count);
			this.metadata = dataSeries.WValues.ToUncheckedList<IPointMetadata3D>();
		}

		public void Dispose()
		{
			// Releases the lock taken in the constructor, so call it once for each wrapper.
			Monitor.Exit(this.syncRoot);
		}
	}
}
