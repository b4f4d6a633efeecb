using System;

using SciChart.Charting3D.Model.DataSeries;
using SciChart.Data.Extensions;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Snapshot of an XYZ data series that holds the series lock from construction until Dispose,
    /// so the data cannot change while it is rendered or hit-tested.
    /// </summary>
    internal class XyzPointSeries3D<TX, TY, TZ> : IXyzPointSeries3D, IHitTestable3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private readonly XyzDataSeries3D<TX, TY, TZ> _xyzData;

        public XyzPointSeries3D(XyzDataSeries3D<TX, TY, TZ> xyzData)
        {
            _xyzData = xyzData;

            // Store the synchronization root
            SyncRoot = xyzData.SyncRoot;

            // The lock is taken before Count and the values are read, so all four lists agree on
            // length; it stays held until Dispose, so every instance must be disposed on the same
            // thread or the series stays locked.
            System.Threading.Monitor.Enter(SyncRoot);

            // The count of XYZ data points copied
            Count = xyzData.Count;
            
            // Copy XYZ
            // The XValues
            XValues = new DoubleList<TX>(xyzData.XValues.ToUncheckedList(), Count);
            
            // The YValues
            YValues = new DoubleList<TY>(xyzData.YValues.ToUncheckedList(), Count);
            
            // The ZValues
            ZValues = new DoubleList<TZ>(xyzData.ZValues.ToUncheckedList(), Count);

            // Copy data values 
            WValues = xyzData.WValues.ToUncheckedList();
        }

        /// <summary>
        /// Gets the synchronization root object
        /// </summary>
        public object SyncRoot { get; }

        /// <summary>
        /// Gets the X Values
        /// </summary>
        public IDoubleList XValues { get; }

        /// <summary>
        /// Gets the Y Values
        /// </summary>
        public IDoubleList YValues { get; }

        /// <summary>
        /// Gets the Z Values
        /// </summary>
        public IDoubleList ZValues { get; }

        /// <summary>
        /// Gets the W Values
        /// </summary>
        public IPointMetadata3D[] WValues { get; }

        /// <summary>
        /// Gets the count of data points
        /// </summary>
        public int Count { get; }

        /// <summary>
        /// Gets or sets whether series is dirty and needs updating
        /// </summary>
        public bool IsDirty
        {
            // Dirty state is shared with the source series, not the snapshot, so clearing it here
            // clears it on the series.
            get => _xyzData.IsDirty;
            set => _xyzData.IsDirty = value;
        }

        /// <summary>
        /// Gets the XValue at the specified index
        /// </summary>
        /// <param name="i">Series index</param>
        /// <param name="j">Point index</param>
        /// <returns>The X value as <see cref="IComparable"/></returns>
        public IComparable GetXValue(int i, int j)
        {
            // Only i is used as the point index; j is ignored because a point series has a single
            // row.
            return XValues[i];
        }

        /// <summary>
        /// Gets the YValue at the specified index
        /// </summary>
        /// <param name="i">Series index</param>
        /// <param name="j">Point index</param>
        /// <returns>The Y value as <see cref="IComparable"/></returns>
        public IComparable GetYValue(int i, int j)
        {
            return YValues[i];
        }

        /// <summary>
        /// Gets the ZValue at the specified index
        /// </summary>
        /// <param name="i">Series index</param>
        /// <param name="j">Point index</param>
        /// <returns>The Z value as <see cref="IComparable"/></returns>
        public IComparable GetZValue(int i, int j)
        {
            return ZValues[i];
        }

        /// <summary>
        /// Release resources, allowing data series to update again
        /// </summary>
        public void Dispose()
        {
            // Releases the lock taken in the constructor; calling Dispose twice, or from another
            // thread, throws SynchronizationLockException.
            System.Threading.Monitor.Exit(SyncRoot);
        }
    }
}
