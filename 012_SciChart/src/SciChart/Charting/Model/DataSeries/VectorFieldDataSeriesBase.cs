using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Represents the abstract basis for a VectorFieldDataSeries, which stores X, Y, DX and DY values
    /// </summary>
    public abstract class VectorFieldDataSeriesBase : IDataSeries<double, double>, IDataDistributionProvider
    {
        private readonly object _syncRoot = new object();

        private ISciChartSurface _parentSurface;
        private string _seriesName = string.Empty;
        private int _changeCount;
        protected FieldDataDistributionArgs _distributionArgs;
        private EventHandler<DataSeriesChangedEventArgs> _dataSeriesChanged;
        private bool _acceptsUnsortedData = true;
        private object _tag;
        protected DoubleRange _magnitudeRange;


        #region Inherited IDataSeries

        /// <summary>
        /// Gets the count of the DataSeries. All XDataSeries are the same length.
        /// </summary>
        public abstract int Count { get; }

        public abstract bool HasMetadata { get; }

        public abstract IList<IPointMetadata> Metadata { get; }

        public abstract IList<double> DXValues { get; }

        public abstract IList<double> DYValues { get; }

        /// <summary>
        /// Raised when the data series has changed
        /// </summary>
        public event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged
        {
            add { _dataSeriesChanged += value; }
            remove { _dataSeriesChanged -= value; }
        }

        /// <summary>
        /// Gets a value that can be used to store custom data into the DataSeries instance
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Gets the series name, used in the Legend, and about information throughout SciChart
        /// </summary>
        public string SeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }

        /// <summary>
        /// Gets an object which can be used as a SyncRoot for thread-safety
        /// </summary>
        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        /// <summary>
        /// Gets the Type of the X-Values. Always double for VectorFieldDataSeries
        /// </summary>
        public Type XType
        {
            get { return typeof(double); }
        }

        /// <summary>
        /// Gets the Type of the Y-Values. Always double for VectorFieldDataSeries
        /// </summary>
        public Type YType
        {
            get { return typeof(double); }
        }

        /// <summary>
        /// Gets whether the DataSeries has values
        /// </summary>
        public virtual bool HasValues
        {
            get { return Count > 0; }
        }

        /// <summary>
        /// Gets the X-Values    
        /// </summary>
        IList IDataSeries.XValues
        {
            get { return (IList)XValuesCore; }
        }

        /// <summary>
        /// Gets the Y-Values. 
        /// </summary>
        IList IDataSeries.YValues
        {
            get { return (IList)YValuesCore; }
        }

        /// <summary>
        /// Gets the X-Values. 
        /// </summary>
        IList<double> IDataSeries<double, double>.XValues
        {
            get { return XValuesCore; }
        }

        /// <summary>
        /// Gets the Y-Values. 
        /// </summary>
        IList<double> IDataSeries<double, double>.YValues
        {
            get { return YValuesCore; }
        }

        /// <summary>
        /// Gets the X-Values. 
        /// </summary>
        protected abstract IList<double> XValuesCore { get; }

        /// <summary>
        /// Gets the Y-Values. 
        /// </summary>
        protected abstract IList<double> YValuesCore { get; }

        /// <summary>
        /// Gets the Minimum X-Value. 
        /// </summary>
        public IComparable XMin
        {
            get { return GetXRange(false).Min; }
        }

        /// <summary>
        /// Gets the Maximum X-Value. 
        /// </summary>
        public IComparable XMax
        {
            get { return GetXRange(false).Max; }
        }

        /// <summary>
        /// Gets the Minimum Y-Value
        /// </summary>
        public IComparable YMin
        {
            get
            {
                return GetWindowedYRange(FullIndexRange, false).Min;
            }
        }

        /// <summary>
        /// Gets the Maximum Y-Value
        /// </summary>
        public IComparable YMax
        {
            get { return GetWindowedYRange(FullIndexRange, false).Max; }
        }

        /// <summary>
        /// Gets the Minimum and Maximum X values 
        /// </summary>
        public IRange XRange
        {
            get { return GetXRange(false); }
        }

        /// <summary>
        /// Gets the Minimum and Maximum Y values over all points
        /// </summary>
        public IRange YRange
        {
            get { return GetWindowedYRange(FullIndexRange); }
        }

        /// <summary>
        /// The range of vector lengths over all points, cached after the first read.
        /// </summary>
        public DoubleRange MagnitudeRange
        {
            get
            {
                // Once computed, the magnitude range is kept until a subclass clears
                // _magnitudeRange, normally from InvalidateCachedRanges.
                if (_magnitudeRange != null) return _magnitudeRange;

                var magnitudes = GetCachedMagnitudesCore();
                // With no magnitudes, a NaN..NaN range is returned and nothing is cached, so the
                // range is computed again once data arrives.
                if (magnitudes == null || magnitudes.Length == 0)
                {
                    return new DoubleRange(double.NaN, double.NaN);
                }

                // The null check is repeated under the lock, so two threads racing here compute
                // and store the range only once; the first check avoids taking the lock once it is
                // cached.
                lock (SyncRoot)
                {
                    if (_magnitudeRange != null) return _magnitudeRange;
                    ArrayOpsRegistry.MinMax(magnitudes, out var min, out var max);
                    _magnitudeRange = new DoubleRange(min, max);
                    return _magnitudeRange;
                }
            }
        }
        /// <summary>
        /// Subclasses may return null or an empty array when there are no points.
        /// </summary>
        protected abstract double[] GetCachedMagnitudesCore();

        /// <summary>
        /// Gets whether the data is sorted. Always false for VectorFieldDataSeries
        /// </summary>
        public bool IsSorted
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets whether to accept unsorted X-data. Defaults to True.
        /// </summary>
        public bool AcceptsUnsortedData
        {
            get { return _acceptsUnsortedData; }
            set { _acceptsUnsortedData = value; }
        }

        /// <summary>
        /// Gets whether this <see cref="IDataSeries" /> is FIFO. Always false for VectorFieldDataSeries
        /// </summary>
        public bool IsFifo
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the FIFO capacity, the maximum size of this data series
        /// </summary>
        /// <exception cref="T:System.InvalidOperationException">Get or set, as this series is never FIFO</exception>
        public int? FifoCapacity
        {
            // FIFO is not supported, so reading or writing the capacity always throws.
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// Both the getter and the setter always throw for this series type.
        /// </summary>
        public IDataDistributionCalculator<double, double> DataDistributionCalculator
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// Gets the number of times the data series has changed
        /// </summary>
        public int ChangeCount
        {
            get { return _changeCount; }
        }

        /// <summary>
        /// Gets or sets the parent surface, which is invalidated or zoomed to extents when the DataSeries has changed
        /// </summary>
        public ISciChartSurface ParentSurface
        {
            get { return _parentSurface; }
            set { _parentSurface = value; }
        }

        #endregion

        public bool DataIsSortedAscending
        {
            get { return false; }
        }

        public virtual bool DataIsEvenlySpaced
        {
            get { return false; }
        }

        public bool DataContainsNaN
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether the X,Y or Z values of this series contain the maximum possible boundary values of the type. For example
        /// double.MaxValue, DateTime.MaxValue, int.MaxValue etc
        /// </summary>
        /// <remarks>
        /// This is used to optimize drawing performance, if True, then specific checks are made for data boundaries during 
        /// rendering. If False, then no checks are performed for speed.
        /// </remarks>
        public bool DataContainsBoundaryValues
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the minimum spacing between X-values, or -1 when it is not known
        /// </summary>
        public virtual double MinXSpacing
        {
            get { return -1d; }
        }

        /// <summary>
        /// Clears the DataSeries of all values
        /// </summary>
        public abstract void Clear(bool releaseMemory = false);

        #region Public API Methods

        ///<summary>
        /// Invalidates the parent surface (forces a redraw)
        ///</summary>
        ///<param name="rangeMode">Specifies the behaviour of the parent surface after it is invalidated</param>
        ///<param name="args">The distribution arguments to apply</param>
        ///<param name="hasDataChanges">Whether SciChartSurface should be rerendered</param>
        public void InvalidateParentSurface(RangeMode rangeMode, FieldDataDistributionArgs args, bool hasDataChanges = true)
        {
            // The new args are stored first, so the cache check in the other overload uses them.
            _distributionArgs = args;
            InvalidateParentSurface(rangeMode, hasDataChanges);
            // A null args value still replaces the stored args, which makes every later data
            // change drop the cached ranges.
            if (args != null)
            {
                OnDistributionArgsApplied(args);
            }
        }

        /// <summary>
        /// Called only with non-null args, after the surface has been invalidated.
        /// </summary>
        protected virtual void OnDistributionArgsApplied(FieldDataDistributionArgs args)
        {
        }

        ///<summary>
        /// Invalidates the parent surface (forces a redraw)
        ///</summary>
        ///<param name="rangeMode">Specifies the behaviour of the parent surface after it is invalidated</param>
        ///<param name="hasDataChanges">Whether SciChartSurface should be rerendered</param>
        public void InvalidateParentSurface(RangeMode rangeMode, bool hasDataChanges = true)
        {
            bool shouldUpdate = hasDataChanges;
            if (shouldUpdate)
            {
                Interlocked.Increment(ref _changeCount);
                // Cached ranges are kept only while the distribution args mark the data as
                // stationary; without args, every data change drops them.
                if (_distributionArgs == null || !_distributionArgs.IsStationary)
                {
                    InvalidateCachedRanges();
                }
            }

            // The change count and cached ranges are still updated when there is no surface, so a
            // later redraw sees current values.
            if (IsSuspended || _parentSurface == null) 
                return;

            // Any RangeMode other than these three skips the redraw, although the change count has
            // already been raised.
            switch (rangeMode)
            {
                case RangeMode.None:
                    _parentSurface?.InvalidateElement();
                    break;
                case RangeMode.ZoomToFit:
                    _parentSurface?.ZoomExtents();
                    break;
                case RangeMode.ZoomToFitY:
                    _parentSurface?.ZoomExtentsY();
                    break;
            }
        }

        /// <summary>
        /// Overrides must also reset _magnitudeRange, or MagnitudeRange goes on returning the range
        /// computed before the change.
        /// </summary>
        protected virtual void InvalidateCachedRanges()
        {
        }

        #endregion

        #region Overriden methods and events
        
        /// <summary>
        /// When a parent surface exists, its SyncRoot stays locked until ResumeUpdates is called
        /// with the returned suspender, so the surface cannot render data that is halfway through
        /// an update.
        /// </summary>
        public IUpdateSuspender SuspendUpdates()
        {
            var parentSurface = ParentSurface;
            if (parentSurface != null)
            {
                // The lock is owned by the calling thread, so ResumeUpdates must run on that same
                // thread or Monitor.Exit throws SynchronizationLockException.
                Monitor.Enter(parentSurface.SyncRoot);
                return new UpdateSuspender(this, parentSurface.SyncRoot);
            }

            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            // The redraw runs while the surface lock is still held, so the data cannot change
            // between the invalidate and the release.
            if (suspender.ResumeTargetOnDispose)
            {
                InvalidateParentSurface(RangeMode.None);
            }

            // The suspender's Tag holds the surface SyncRoot taken in SuspendUpdates, and it is
            // null when there was no surface, so nothing is released then.
            if (suspender.Tag != null)
            {
                Monitor.Exit(suspender.Tag);
            }
        }

        public bool IsSuspended => false;

        public void DecrementSuspend()
        {
        }

        #endregion

        /// <summary>
        /// Called internally when the data series has changed, to fire the DataChanged event
        /// </summary>
        /// <param name="dataSeriesUpdate">An instance of <see cref="DataSeriesUpdate"/> denoting the type of update</param>
        protected void OnDataSeriesChanged(DataSeriesUpdate dataSeriesUpdate)
        {
            // The count rises even when no handler is attached or updates are suspended, so
            // ChangeCount reflects every change.
            Interlocked.Increment(ref _changeCount);

            if (IsSuspended)
            {
                return;
            }

            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var dataSeriesChanged = _dataSeriesChanged;
            if (dataSeriesChanged == null)
            {
                return;
            }

            dataSeriesChanged(this, new DataSeriesChangedEventArgs(dataSeriesUpdate));
        }

        DataSeriesType IDataSeries.DataSeriesType => DataSeriesType.VectorField;

        IComparable IDataSeries.LatestYValue => null;

        private DataSeriesPointAdapter _resampledClone;
        /// <summary>
        /// Every argument is ignored: a single adapter over the whole series is created on first
        /// use and then returned on every call.
        /// </summary>
        public IPointSeries ToPointSeries(ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointResamplerFactory factory, IPointSeries lastPointSeries)
        {
            return _resampledClone ?? (_resampledClone = new DataSeriesPointAdapter(this, true));
        }

        internal double[] GetCachedMagnitudes()
        {
            return GetCachedMagnitudesCore();
        }

        /// <summary>
        /// Search, hit-testing, cloning and point editing do not apply to a vector field, so these
        /// members always throw.
        /// </summary>
        public int FindIndex(IComparable x, SearchMode searchMode = SearchMode.Exact)
        {
            throw new InvalidOperationException();
        }

        public IDataSeries<double, double> Clone()
        {
            throw new InvalidOperationException();
        }

        public int FindClosestPoint(IComparable x, IComparable y, double xyScaleRatio, double maxXDistance)
        {
            throw new InvalidOperationException();
        }

        public int FindClosestLine(IComparable x, IComparable y, double xyScaleRatio, double xRadius, LineDrawMode drawNanAs)
        {
            throw new InvalidOperationException();
        }

        public HitTestInfo ToHitTestInfo(int index)
        {
            throw new InvalidOperationException();
        }

        public void Append(double x, params double[] yValues)
        {
            throw new InvalidOperationException();
        }

        public void Append(IEnumerable<double> x, params IEnumerable<double>[] yValues)
        {
            throw new InvalidOperationException();
        }

        public void RemoveAt(int index)
        {
            throw new InvalidOperationException();
        }

        public void RemoveRange(int startIndex, int count)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets the Y-range over all points. The given x-range is not used.
        /// </summary>
        /// <param name="xRange">The X-range</param>
        /// <returns>The Y-range</returns>
        public IRange GetWindowedYRange(IRange xRange)
        {
            return GetWindowedYRange(FullIndexRange, false);
        }

        /// <summary>
        /// Gets the Y-range over all points. The given index range is not used.
        /// </summary>
        /// <param name="xIndexRange">The X-range by indes</param>
        /// <returns>The Y-range</returns>
        public IRange GetWindowedYRange(IndexRange xIndexRange)
        {
            return GetWindowedYRange(FullIndexRange, false);
        }

        /// <summary>
        /// Gets the Y-range over all points. The given x-range is not used.
        /// </summary>
        /// <param name="xRange">The xrange to find the specified y range for. Currently not supported.</param>
        /// <param name="getPositiveRange">Whether to get only positive range. Currently not supported.</param>
        /// <returns>The Y-range over all points</returns>
        public IRange GetWindowedYRange(IRange xRange, bool getPositiveRange)
        {
            return GetWindowedYRange(FullIndexRange, false);
        }

        public abstract IRange GetXRange(bool getPositiveRange);
        public abstract IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange);
        public abstract double GetYMinAt(int index, double existingYMin);
        public abstract double GetYMaxAt(int index, double existingYMax);
        public abstract IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown, SearchMode upSearchMode = SearchMode.RoundUp);
        protected abstract double[] GetFlatXValuesCore();
        protected abstract double[] GetFlatYValuesCore();
        protected abstract double[] GetFlatDXValuesCore();
        protected abstract double[] GetFlatDYValuesCore();
        protected abstract IndexRange FullIndexRange { get; }
    }
}
