using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.GenericMath;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Provides a data model consisting of evenly spaced X values, defined by a start value and a step, and an <see cref="Array"/> of Y values.
    /// Thread safe. Use with line and scatter renderable series to draw scatter charts and line charts.
    /// </summary>
    public partial class UniformXyDataSeries<TY> : BindableObject, IUniformXyDataSeries<TY>, IUniformXyDataSeries, IDataSeries, ISuspendable, IDataDistributionProvider
        where TY : IComparable
    {
        #region Fields
        public static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;

        /// <summary>
        /// Internal implementation member which holds the subscribers to the DataSeriesChanged event
        /// </summary>
        private EventHandler<DataSeriesChangedEventArgs> dataSeriesChanged;

        /// <summary>
        /// Internal implementation which holds the parent surface of this series
        /// </summary>
        private WeakHolder<ISciChartSurface> parentSurface;

        /// <summary>
        /// Internal implementation lock object
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Internal implementation which backs the <see cref="YValues"/> property
        /// </summary>
        private ISciList<TY> yValues = new ItemBuffer<TY>();

        /// <summary>
        /// Internal implementation which backs the Metadata property
        /// </summary>
        private ISciList<IPointMetadata> metadata = new ItemBuffer<IPointMetadata>();

        /// <summary>
        /// Lazily created list which exposes the computed X values
        /// </summary>
        private UniformXValues impXValues;

        /// <summary> 
        /// A monotonic increasing integer which defines the number of changes of underlying arrays. 
        /// Used to recalculate series if YRange is retrieved if the series changes.
        /// </summary>
        private int changeCount;

        /// <summary>
        /// Internal implementation which defines whether <see cref="YRange"/> needs to be recalculated
        /// </summary>
        private bool isYRangeDirty = true;

        /// <summary>
        /// Backs the <see cref="XStart"/> property
        /// </summary>
        private double xStart;

        /// <summary>
        /// Backs the <see cref="XStep"/> property
        /// </summary>
        private double xStep = 1;

        /// <summary>
        /// Internal implementation which backs the <see cref="FifoCapacity"/> property. A value of null means this series is not fifo.
        /// </summary>
        private int? fifoCapacity;

        /// <summary>
        /// Backs the <see cref="YRange"/> property
        /// </summary>
        private IRange yRange;

        /// <summary>
        /// Internal implementation which contains the <see cref="IndexRange"/> of indices which were visible during the last resampling
        /// </summary>
        private IndexRange lastPointRange;

        /// <summary>
        /// Internal implementation which contains the last visible range passed into the <see cref="ToPointSeries"/> method
        /// </summary>
        private IRange lastVisibleRange;

        /// <summary>
        /// Internal implementation which contains the viewport width of the last resampling
        /// </summary>
        private int lastViewportWidth;

        /// <summary>
        /// Internal implementation which contains the fifo start index of the last resampling
        /// </summary>
        private int lastFifoStartIndex;

        /// <summary>
        /// Internal implementation which contains the fifo size of the last resampling
        /// </summary>
        private int lastFifoSize;

        /// <summary>
        /// Contains the hash of the renderable series of the last resampling
        /// </summary>
        private int lastRenderableSeriesHash;

        /// <summary>
        /// Contains the <see cref="ChangeCount"/> of this datasource when a drawing pass was last performed
        /// </summary>
        private int lastChangeCount;

        /// <summary>
        /// Internal implementation which denotes if the data contains any Double.NaN values
        /// </summary>
        private bool containsNaN;

        /// <summary>
        /// Internal implementation which denotes if the data contains any infinite values (including NaN)
        /// </summary>
        private bool containsBoundaryValues;

        /// <summary>
        /// Internal implementation which denotes the distribution of data. If the user sets this, containsBoundaryValues and containsNaN will NOT be updated
        /// </summary>
        private UniformDataDistributionArgs<TY> dataDistributionArgs;

        /// <summary>
        /// Internal implementation which contains the name of the series. It is used in the auto series naming feature.
        /// </summary>
        private string seriesName;

        /// <summary>
        /// Internal implementation which contains the tag of this object.
        /// </summary>
        private object tag;

        private const string FifoNotSupportedFormat = "{0} is not a supported operation on a Fifo Buffer";
        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformXyDataSeries{TY}"/> class, defining a start Xvalue and a step between X values, allowing creation of large numbers of X values
        /// without populating the entire X values array in memory
        /// </summary>
        /// <param name="xStart"></param>
        /// <param name="xStep"></param>
        /// <param name="capacity"></param>
        /// <param name="dataDistributionArgs"></param>
        public UniformXyDataSeries(double xStart, double xStep, int capacity = 0, UniformDataDistributionArgs<TY> dataDistributionArgs = null) : this(capacity, dataDistributionArgs)
        {
            // XStep must be strictly positive. Zero or a negative step would break the index math,
            // which divides by the step and relies on X values that only rise.
            ArgumentGuard.Assert(xStep > 0, "xStep");
            this.xStep = xStep;
            this.xStart = xStart;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformXyDataSeries{TY}"/> class with an initial capacity.
        /// </summary>
        /// <param name="capacity">An optional argument specifying the initial capacity of the data series</param>
        /// <param name="dataDistributionArgs">Allows passing known boundary values and constraints such as <see cref="UniformDataDistributionArgs{TY}.DoesYDataContainBoundaryValues"/></param>
        public UniformXyDataSeries(int capacity = 0, UniformDataDistributionArgs<TY> dataDistributionArgs = null)
        {     
            this.yValues = new ItemBuffer<TY>(capacity);           
            this.dataDistributionArgs = dataDistributionArgs;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformXyDataSeries{TY}"/> class and initializes its data from the supplied arrays
        /// </summary>
        /// <param name="yValues">An Array of Y-values which define the series contents</param>
        /// <param name="dataDistributionArgs">Allows passing known boundary values and constraints such as <see cref="UniformDataDistributionArgs{TY}.DoesYDataContainBoundaryValues"/></param>
        public UniformXyDataSeries(IEnumerable<TY> yValues, UniformDataDistributionArgs<TY> dataDistributionArgs = null)
            : this(0, 1.0, yValues, dataDistributionArgs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformXyDataSeries{TY}"/> class and initializes its data from the supplied Array
        /// </summary>
        /// <param name="yValues">An Array of Y-values which define the series contents</param>
        /// <param name="metadata">An Array of additional user info to be attached to each data point</param>
        /// <param name="dataDistributionArgs">Allows passing known boundary values and constraints such as <see cref="UniformDataDistributionArgs{TY}.DoesYDataContainBoundaryValues"/></param>
        public UniformXyDataSeries(IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata, UniformDataDistributionArgs<TY> dataDistributionArgs = null)
            : this(0, 1.0, yValues, metadata, dataDistributionArgs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformXyDataSeries{TY}"/> class and initializes its data from the supplied Array
        /// </summary>
        /// <param name="xStart">A value to set <see cref="XStart"/></param>
        /// <param name="xStep">A value to set <see cref="XStep"/></param>
        /// <param name="yValues">An Array of Y-values which define the series contents</param>
        /// <param name="metadata">An Array of additional user info to be attached to each data point</param>
        /// <param name="dataDistributionArgs">Allows passing known boundary values and constraints such as <see cref="UniformDataDistributionArgs{TY}.DoesYDataContainBoundaryValues"/></param>
        public UniformXyDataSeries(double xStart, double xStep, IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata, UniformDataDistributionArgs<TY> dataDistributionArgs = null)
            : this(xStart, xStep, yValues, dataDistributionArgs)
        {
            // Metadata must be given here and must match the Y count exactly; a length mismatch
            // throws.
            ArgumentGuard.NotNull(metadata, "metadata");
            this.metadata = metadata is IPointMetadata[] ? new ItemBuffer<IPointMetadata>((IPointMetadata[])metadata) : new ItemBuffer<IPointMetadata>(metadata);
            ArgumentGuard.AreEqual(Count, "Count", Metadata.Count, "Metadata.Count");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformXyDataSeries{TY}"/> class and initializes its data from the supplied arrays
        /// </summary>
        /// <param name="xStart">A value to set <see cref="XStart"/></param>
        /// <param name="xStep">A value to set <see cref="XStep"/></param>
        /// <param name="yValues">An Array of Y-values which define the series contents</param>
        /// <param name="dataDistributionArgs">Allows passing known boundary values and constraints such as <see cref="UniformDataDistributionArgs{TY}.DoesYDataContainBoundaryValues"/></param>
        public UniformXyDataSeries(double xStart, double xStep, IEnumerable<TY> yValues, UniformDataDistributionArgs<TY> dataDistributionArgs = null)
        {
            // The step is checked before any field is assigned, so a bad step throws before the Y
            // values are copied.
            ArgumentGuard.Assert(xStep > 0, "xStep");
            this.xStart = xStart;
            this.xStep = xStep;
            ArgumentGuard.NotNull(yValues, "yValues");
            // A TY[] is passed straight to ItemBuffer; any other enumerable goes through the
            // enumerable constructor.
            this.yValues = yValues is TY[] ? new ItemBuffer<TY>((TY[])yValues) : new ItemBuffer<TY>(yValues);
            this.dataDistributionArgs = dataDistributionArgs;

            // Distribution args supplied by the caller stand in for the scan, so boundary flags
            // are computed only when none are given.
            if (dataDistributionArgs == null)
            {
                ScanForBoundaryValues(0, Count);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the <see cref="IDataSeries"/> has changed
        /// </summary>
        public event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged
        {
            // Subscribers are added and removed lock-free. The loop retries the Combine or Remove
            // until no other thread has swapped the delegate in between, so concurrent
            // subscriptions are not lost.
            add
            {
                EventHandler<DataSeriesChangedEventArgs> prevHandler;
                EventHandler<DataSeriesChangedEventArgs> newHandler;
                do
                {
                    prevHandler = dataSeriesChanged;
                    newHandler = (EventHandler<DataSeriesChangedEventArgs>)Delegate.Combine(prevHandler, value);
                }
                while (Interlocked.CompareExchange(ref dataSeriesChanged, newHandler, prevHandler) != prevHandler);
            }
            remove
            {
                EventHandler<DataSeriesChangedEventArgs> prevHandler;
                EventHandler<DataSeriesChangedEventArgs> newHandler;
                do
                {
                    prevHandler = dataSeriesChanged;
                    newHandler = (EventHandler<DataSeriesChangedEventArgs>)Delegate.Remove(prevHandler, value);
                }
                while (Interlocked.CompareExchange(ref dataSeriesChanged, newHandler, prevHandler) != prevHandler);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the parent surface of this series
        /// </summary>
        public ISciChartSurface ParentSurface
        {
            get
            {
                var p = parentSurface;
                return p == null ? null : p.Value;
            }
            set
            {
                parentSurface = value == null ? null : new WeakHolder<ISciChartSurface>(value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the first X
        /// </summary>
        public double XStart
        {
            get
            {
                return xStart;
            }
            set
            {
                // The change event fires only when the value actually differs. The comparison uses
                // double.Epsilon, so only an exact equal value is ignored.
                if (Math.Abs(xStart - value) > double.Epsilon)
                {
                    xStart = value;
                    OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the step in the X values
        /// </summary>
        public double XStep
        {
            get
            {
                return xStep;
            }
            set
            {
                // The positive-step check runs only when the value changes, so assigning the
                // current step again never throws.
                if (Math.Abs(xStep - value) > double.Epsilon)
                {
                    ArgumentGuard.Assert(value > 0, "XStep");
                    xStep = value;
                    OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
                }
            }
        }

        /// <summary>
        /// Gets a value which specifies if this series has been configured as a fifo series
        /// </summary>
        public bool IsFifo
        {
            get
            {
                return fifoCapacity != null;
            }
        }

        /// <summary>
        /// Gets a value which specifies if the fifo buffer capacity. A null value means this series is not fifo.
        /// </summary>
        public int? FifoCapacity
        {
            get
            {
                return fifoCapacity;
            }
            set
            {
                // Changing the capacity rebuilds the storage. Switching fifo off drops all Y
                // values and metadata, and no change event is raised here.
                if (fifoCapacity != value)
                {
                    fifoCapacity = value;

                    if (fifoCapacity.HasValue)
                    {
                        // ToSizedList resizes the existing Y data and metadata to the new
                        // capacity.
                        yValues = SciListExtensions.ToSizedList(yValues, fifoCapacity.Value);
                        metadata = SciListExtensions.ToSizedList(metadata, fifoCapacity.Value);
                    }
                    else
                    {
                        yValues = new ItemBuffer<TY>();
                        metadata = new ItemBuffer<IPointMetadata>();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if this series contains NaN in the Y data, providing a minor optimization if the series is in 
        /// fifo mode by avoiding rescanning the entire data array.
        /// </summary>
        public bool DataContainsNaN
        {
            get
            {
                // A scanned NaN always wins. Otherwise the user hint is the answer, and it is
                // false when no hint was given.
                if (containsNaN)
                {
                    return true;
                }

                if (dataDistributionArgs == null)
                {
                    return false;
                }

                return dataDistributionArgs.DoesYDataContainNaN;
            }
        }

        
        bool IDataDistributionProvider.DataContainsBoundaryValues
        {
            get
            {                
                if (containsBoundaryValues)
                {
                    return true;
                }

                if (dataDistributionArgs == null)
                {
                    return false;
                }

                return dataDistributionArgs.DoesYDataContainBoundaryValues;
            }
        }

        bool IDataDistributionProvider.DataIsEvenlySpaced
        {
            get { return true; }
        }

        bool IDataDistributionProvider.DataIsSortedAscending => true;

        /// <summary>
        /// Gets additional metadata for each point on the series
        /// </summary>
        public IList<IPointMetadata> Metadata
        {
            get { return metadata; }
        }

        /// <summary>
        /// gets a value which determines if the metadata represents useful data or is empty
        /// </summary>
        public bool HasMetadata
        {
            get { return metadata.HasValues; }
        }

        /// <summary>
        /// Gets the minimum X value of the series. This property is of type IComparable to allow support for all x-types
        /// </summary>
        public IComparable XMin
        {
            // An empty series reports NaN for XMin and XMax, so XRange is then NaN to NaN.
            get { return Count > 0 ? GetXValue(0) : double.NaN; }
        }

        /// <summary>
        /// Gets the maximum X value of the series. This property is of type IComparable to allow support for all x-types
        /// </summary>
        public IComparable XMax
        {
            get { return Count > 0 ? GetXValue(Count - 1) : double.NaN; }
        }

        /// <summary>
        /// Gets the Range of X-values in the series
        /// </summary>
        public IRange XRange
        {
            get { return new DoubleRange(XMin.ToDouble(), XMax.ToDouble()); }
        }

        /// <summary>
        /// Gets the minimum Y value of the series
        /// </summary>
        public IComparable YMin
        {
            get
            {
                var range = YRange;
                return range == null ? null : range.Min;
            }
        }

        /// <summary>
        /// Gets the maximum Y value of the series
        /// </summary>
        public IComparable YMax
        {
            get
            {
                var range = YRange;
                return range == null ? null : range.Max;
            }
        }

        /// <summary>
        /// Gets the Range of Y-values in the series (autoscaled).
        /// </summary>
        public IRange YRange
        {
            get
            {
                // An empty series always reports a null YRange and clears the cached one, so YMin
                // and YMax are null too.
                if (Count < 1)
                {
                    yRange = null;
                    return yRange;
                }

                // The min/max scan runs only after a change has marked the range dirty. The scan
                // and the clearing of the flag happen under the series lock, so writers cannot
                // race with it.
                if (isYRangeDirty)
                {
                    lock (SyncRoot)
                    {
                        TY min;
                        TY max;

                        yValues.GetMinMax(out min, out max);

                        yRange = RangeFactory.NewRange(min, max);

                        isYRangeDirty = false;
                    }
                }

                return yRange;
            }
        }

        /// <summary>
        /// Gets or sets the Series Name 
        /// </summary>
        public string SeriesName
        {
            get { return seriesName; }
            set { seriesName = value; }
        }

        /// <summary>
        /// Gets or sets Tag used internally to store meta data on the target object
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Gets the Type of the Y values in the DataSeries
        /// </summary>
        public Type YType
        {
            get { return typeof(TY); }
        }

        /// <summary>
        /// Gets the <see cref="DataSeriesType"/> type of the DataSeries.
        /// </summary>
        public DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Xy; }
        }

        /// <summary>
        /// Gets the Y-Values in the DataSeries as a non-generic list.
        /// </summary>
        IList IDataSeries.YValues => (IList)yValues;

        public IList<TY> YValues => yValues;
        /// <summary>
        /// Gets the Y-value for the most recently added Y-value point. (Appended points are added to the end of the data series). If the
        /// data series is empty, returns null
        /// </summary>
        public IComparable LatestYValue
        {
            get { return !yValues.IsEmpty() ? (IComparable)yValues.Last() : null; }
        }
        
        public bool HasValues => yValues.HasValues;

        /// <summary>
        /// Gets the Count of elements in the DataSeries
        /// </summary>
        public int Count
        {
            get { return yValues.Count ; }
        }

        /// <summary>
        /// Gets an object which implements a lock for this object. It is permissable to lock on this object using
        /// the C# <c>lock(obj)</c> syntax if batching a series of calls.
        /// </summary>
        public object SyncRoot
        {
            get { return this.syncRoot; }
        }

        /// <summary>
        /// Gets an integer which defines the number of changes of underlying arrays. It is a monotonic increasing integer. It is 
        /// Used to recalculate series if YRange or XRange are retrieved.
        /// </summary>
        public int ChangeCount
        {
            get { return changeCount; }
            private set { changeCount = value; }
        }
        #endregion

        #region Index Access and Methods
        /// <summary>
        /// Indexer property allows for get and set of the Y values
        /// </summary>
        /// <param name="i">The index of the Y-point to set or retrieve.</param>
        /// <returns>The Y value at the specified index</returns>
        public TY this[int i]
        {
            get
            {
                return yValues[i];
            }
            set
            {
                // Setting through the indexer raises an Update event for that one index, but it
                // does not rescan the boundary flags.
                yValues[i] = value;
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update, i, 1);
            }
        }

        /// <summary>
        /// Gets the Range of X-values in the visible region of database.
        /// </summary>
        /// <param name="getPositiveRange">Specify this parameter to get the X-range encompassing positive values only. This means returning
        /// the X-values from the first positive X-value (&gt; 0.0) up to XMax. If all the data is negative, a <see cref="DoubleRange.UndefinedRange"/> is returned.
        /// Specifying <see langword="false"/> returns the entire X-Range</param>
        /// <returns>A new range encompassing the X-Range, or a sub-range if getPositiveRange = true as described above</returns>
        public IRange GetXRange(bool getPositiveRange)
        {
            double min = XMin.ToDouble();
            double max = XMax.ToDouble();

            if (getPositiveRange)
            {
                // When no X value is positive there is no positive range to return.
                if (max <= 0)
                {
                    return DoubleRange.UndefinedRange;
                }

                if (min <= 0)
                {
                    // The first X at or after zero is found using XStep as the origin. Note the
                    // argument order: it is the min value that is looked up from that origin.
                    var minIndex = UniformIndexMath.GetNearestIndex(min, XStep, XStep, SearchIndexMode.RoundDown);

                    min = GetXValue(minIndex);
                }
            }

            return new DoubleRange(min, max);
        }

        /// <summary>
        /// Gets the X value (including XStart and XStep) at the specified index
        /// </summary>
        /// <param name="index">The index in the array</param>
        public double GetXValue(int index)
        {
            // In fifo mode the first stored point is not X index zero. Once the buffer has taken
            // more than capacity points, the oldest point kept is StartIndex - capacity. For
            // example, with capacity 100 and 250 points appended, index 0 maps to X = XStart + 150
            // * XStep.
            var fifoOffset = 0ul;
            if (IsFifo)
            {
                var capacity = (ulong)FifoCapacity.Value;
                var startIndex = GetFifoStartIndex();
                // Until the buffer has filled (StartIndex <= capacity) nothing has been dropped,
                // so there is no offset. The ulong subtraction runs only when StartIndex >
                // capacity, so it cannot underflow.
                fifoOffset = startIndex <= capacity ? 0ul : startIndex - capacity;
            }

            // The index is widened to ulong so that the offset plus index cannot overflow int on
            // long-running fifo series. A negative index would wrap to a huge value here.
            var wrap = (ulong)index + fifoOffset;
            return XStart + XStep*wrap;
        }

        private ulong GetFifoStartIndex()
        {
            // Only a ring buffer carries a start index. Any other list, including a non-fifo
            // ItemBuffer, is treated as starting at zero.
            var fifoValues = yValues as IRingBuffer;
            return fifoValues == null ? 0ul : fifoValues.TotalAddCount;
        }

        /// <summary>
        /// Returns a cloned IDataSeries which contains resampled data to the specified bounds. This is used internally 
        /// prior to drawing a series.
        /// </summary>
        /// <param name="resamplingParams"></param>
        /// <param name="resamplingMode"></param>
        /// <param name="factory"></param>
        /// <param name="lastPointSeries"></param>
        /// <returns></returns>
        public IPointSeries ToPointSeries(ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointResamplerFactory factory, IPointSeries lastPointSeries)
        {
            lock (SyncRoot)
            {
                // If the last point series is null, create one
                if (lastPointSeries == null)
                {
                    // The first call builds the cached point series. Later calls must pass back an
                    // IUniformXyPointSeries, which is updated in place.
                    lastPointSeries = new UniformXyPointSeries(GetXValue(0), XStep, 0) {OriginalXType = typeof(double), OriginalYType = typeof(TY)};
                }
                else
                {
                    var uniformXy = lastPointSeries as IUniformXyPointSeries;
                    if (lastPointSeries is IUniformXyPointSeries == false)
                    {
                        throw new ArgumentException(string.Format("{0} is not a supported reference type for internal cache. {1} is expected", lastPointSeries.GetType(), typeof(UniformXyPointSeries)));
                    }

                    // Update the lastPointSeries and all params the resampler will use to resample
                    uniformXy.XStart = GetXValue(0);
                    uniformXy.XStep = XStep;
                }

                resamplingParams.IsFifo = IsFifo ;
                resamplingParams.FifoSize = FifoCapacity ?? 0;
                var fifoValues = yValues as IRingBuffer;
                // The resampler reads a fifo buffer from its physical head index. For a non-fifo
                // list this is 0.
                resamplingParams.FifoStartIndex = fifoValues != null ? fifoValues.Head : 0;

                // Data Distribution Args - for optimizing draw
                resamplingParams.IsSortedData = true;
                resamplingParams.IsEvenlySpacedData = true;
                // ContainsNaN merges the scanned flag with any user-supplied hint; see
                // DataContainsNaN.
                resamplingParams.ContainsNaN = DataContainsNaN;
                resamplingParams.YMin = dataDistributionArgs?.ExpectedYMin;
                resamplingParams.YMax = dataDistributionArgs?.ExpectedYMax;

                resamplingParams.LastRenderableSeriesHash = lastRenderableSeriesHash;
                resamplingParams.LastPointRange = lastPointRange;
                resamplingParams.LastVisibleRange = lastVisibleRange;
                resamplingParams.LastViewportWidth = lastViewportWidth;
                resamplingParams.LastFifoSize = lastFifoSize;
                resamplingParams.LastFifoStartIndex = lastFifoStartIndex;

                var resampler = factory.GetUniformPointResampler<TY>();

                // Resample unless the same point range and visible range were used on the last pass
                if (!ReferenceEquals(lastPointRange, resamplingParams.PointRange) || !ReferenceEquals(lastVisibleRange, resamplingParams.VisibleRange))
                {
                    resampler.Execute(GetXValue(0), XStep, yValues, lastPointSeries, resamplingParams);
                }

                SetLastResamplingParams(resamplingParams);
                return lastPointSeries;
            }
        }

        private void SetLastResamplingParams(ResamplingParams resamplingParams)
        {
            // Clones are stored so that later changes the caller makes to the params objects do
            // not alter the cache used on the next pass.
            this.lastPointRange = (IndexRange)resamplingParams.PointRange?.Clone();
            this.lastVisibleRange = (IRange)resamplingParams.VisibleRange?.Clone();
            this.lastViewportWidth = resamplingParams.ViewportWidth;
            this.lastFifoStartIndex = resamplingParams.FifoStartIndex;
            this.lastFifoSize = resamplingParams.FifoSize;
            this.lastRenderableSeriesHash = resamplingParams.RenderableSeriesHash;
            this.lastChangeCount = ChangeCount;
        }

        private void ResetLastResamplingParams()
        {
            this.lastPointRange = null;
            this.lastVisibleRange = null;
            this.lastViewportWidth = 0;
            this.lastFifoStartIndex = 0;
            this.lastFifoSize = 0;
            this.lastRenderableSeriesHash = 0;
            this.lastChangeCount = 0;
        }

        /// <summary>
        /// Gets index range corresponding to a visible range
        /// </summary>
        /// <param name="visibleRange">Actual viewport range</param>
        /// <param name="downSearchMode">Method of rounding down value, <see cref="SearchMode.RoundDown"/> is default</param>
        /// <param name="upSearchMode">Method of roudning up value, <see cref="SearchMode.RoundUp"/> is default</param>
        /// <returns>
        /// Range in storage indexes <see cref="IndexRange"/> which covers explicitly
        /// defined visible range
        /// </returns>
        public IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown, SearchMode upSearchMode = SearchMode.RoundUp)
        {
            lock (SyncRoot)
            {
                // Returns (-1, -1) when the visible range is null or lies wholly outside the data.
                var result = new IndexRange(-1, -1);
                if (visibleRange == null)
                {
                    return result;
                }

                int min = 0, max = 0;

                var indexRange = visibleRange as IndexRange;
                if (indexRange != null)
                {
                    min = indexRange.Min;
                    max = indexRange.Max;

                    // An IndexRange is taken as indices already. It is rejected only when it lies
                    // fully outside 0..Count-1.
                    if (min >= Count || max < 0)
                    {
                        return result;
                    }
                }
                else
                {
                    var visibleMin = visibleRange.Min.ToDouble();
                    var visibleMax = visibleRange.Max.ToDouble();

                    var xRange = XRange.AsDoubleRange();

                    if (visibleMin > xRange.Max || visibleMax < xRange.Min)
                    {
                        return result;
                    }

                    // Data bounds that fall inside the visible range are located by uniform index
                    // math. Bounds beyond the data clamp to the first or last point.
                    min = visibleMin > xRange.Min ? UniformIndexMath.GetNearestIndex(GetXValue(0), XStep, visibleMin, SearchIndexMode.RoundDown) : 0;
                    max = visibleMax < xRange.Max ? UniformIndexMath.GetNearestIndex(GetXValue(0), XStep, visibleMax, SearchModeExtensions.ToSearchIndexMode(SearchMode.RoundUp)) : Count - 1;
                }

                // With the default rounding, the range is widened by one point on each side, so
                // that lines crossing the viewport edges are still drawn. The result is then
                // clamped to valid indices, for example 5..9 becomes 4..10.
                if (downSearchMode == SearchMode.RoundDown && upSearchMode == SearchMode.RoundUp)
                {
                    max += 1;
                    min -= 1;
                }

                min = min < 0 ? 0 : min;
                max = max >= Count ? Count - 1 : max;

                result = new IndexRange(min, max);

                return result;
            }
        }

        /// <summary>
        /// Gets Y data range (actual values, ignoring transformation)
        /// </summary>
        /// <param name="xIndexRange">Visible X axis data range</param>
        /// <returns>Y axis range</returns>
        public IRange GetWindowedYRange(IndexRange xIndexRange)
        {
            return GetWindowedYRange(xIndexRange, false);
        }

        /// <summary>
        /// Gets Windowed Y-Range for the specified range of X values
        /// </summary>
        /// <param name="xRange"></param>
        /// <returns></returns>
        public IRange GetWindowedYRange(IRange xRange)
        {
            return GetWindowedYRange(xRange, false);
        }
        
        /// <summary>
        /// Gets Windowed Y-Range for the specified range of X values
        /// </summary>
        /// <param name="xRange">The X range to get the Y for</param>
        /// <param name="getPositiveRange">true if only positive values should be included</param>
        /// <returns></returns>
        public IRange GetWindowedYRange(IRange xRange, bool getPositiveRange)
        {
            IndexRange xIndexRange = GetIndicesRange(xRange, SearchMode.RoundDown, SearchMode.RoundUp);

            return GetWindowedYRange(xIndexRange, getPositiveRange);
        }

        /// <summary>
        /// Gets the Y range of the points between the two indices, both included; NaN values, and
        /// with <paramref name="getPositiveRange"/> values at or below zero, are skipped.
        /// </summary>
        public IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            lock (SyncRoot)
            {
                return ColumnRange.Of(xIndexRange, getPositiveRange, Count, yValues);
            }
        }

   
        /// <summary>
        /// Searches the X-values for the value specified by x. The value returned is the index of the
        /// X value at or before the specified x value
        /// </summary>
        /// <param name="x">The x-value to find in the series</param>
        /// <param name="searchMode">The mechanism to use for searching</param>
        /// <returns>An index into the X-values, or -1 if not found</returns>
        public int FindIndex(IComparable x, SearchMode searchMode = SearchMode.Exact)
        {            
            // This always rounds down, whatever searchMode is passed. Indices outside 0..Count-1
            // give -1.
            var idx = UniformIndexMath.GetNearestIndex(GetXValue(0), XStep, x.ToDouble(), SearchIndexMode.RoundDown);
            
            if(idx >= Count)
            {
                return -1;
            }

            if (idx < 0)
            {
                return -1;
            }

            return idx;
        }

        /// <summary>
        /// Converts the Element at the index in the DataSeries to a <see cref="HitTestInfo"/> structure, specifying the result of a
        /// hit-test for the specified point.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public HitTestInfo ToHitTestInfo(int index)
        {
            if (index < 0 || index >= Count)
            {
                return HitTestInfo.Empty;
            }

            var info = new HitTestInfo();

            info.XValue = GetXValue(index);
            info.DataSeriesIndex = index;
            info.YValue = yValues[index];
 
            info.DataSeriesName = SeriesName;
            info.DataSeriesType = DataSeriesType;

            if (HasMetadata)
            {
                info.Metadata = Metadata[index];
            }

            return info;
        }
        #endregion

        #region Internal Implementation - The members below this region are used internally and are not intended for direct use

        /// <summary>
        /// Invalidates the parent surface on which this renderable series is drawn (if any) i.e. calls ZoomExtents, ZoomExtentsY OR InvalidateElement()
        /// depending on the <see cref="RangeMode"/>
        /// </summary>
        public void InvalidateParentSurface(RangeMode rangeMode, bool hasDataChanged = true)
        {
            if (hasDataChanged)
            {
                this.isYRangeDirty = true;
                Interlocked.Increment(ref this.changeCount);
            }

            if (ParentSurface != null)
            {
                switch (rangeMode)
                {
                    case RangeMode.None:
                        ParentSurface.InvalidateElement();
                        break;
                    case RangeMode.ZoomToFit:
                        ParentSurface.ZoomExtents();
                        break;
                    case RangeMode.ZoomToFitY:
                        ParentSurface.ZoomExtentsY();
                        break;
                }
            }
        }

        /// <summary>
        /// Internal implementation which Invokes the <see cref="DataSeriesChanged"/> event when the data series is updated
        /// </summary>
        /// <param name="dataSeriesUpdate">Flags enum indicating what part of the series has changed</param>
        /// <param name="dataSeriesAction"></param>
        /// <param name="startIndex"></param>
        /// <param name="changedItemsCount"></param>
        protected virtual void OnDataSeriesChanged(DataSeriesUpdate dataSeriesUpdate, DataSeriesAction dataSeriesAction, int startIndex = 0, int changedItemsCount = 0)
        {            
            // Selection-only changes and actions of None leave the cached Y range valid. Every
            // call still bumps ChangeCount.
            if (dataSeriesUpdate != DataSeriesUpdate.SelectionChanged && dataSeriesAction != DataSeriesAction.None)
            {
                isYRangeDirty = true;
            }
            Interlocked.Increment(ref changeCount);

            // While updates are suspended, only the counters are updated and no events are raised.
            // ResumeUpdates raises one combined event later.
            if (IsSuspended)
            {
                return;
            }

            // Report to data series impl
            OnPropertyChanged("HasData");

            // Notify connected renderable series
            var handler = dataSeriesChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new DataSeriesChangedEventArgs(dataSeriesUpdate, dataSeriesAction, startIndex, changedItemsCount));
        }

        /// <summary>
        /// Internal implementation which returns the index into the <see cref="YValues"/> provided (otherwise visible points),
        /// in which Y is xyScaleRatio times closer to the specified x AND y than the next closest point. Specifying the xyScaleRatio = 1.0 results 
        /// in a traditional closest-hit test. <para/> Pass values lower than 1.0 to x-constrain. <para/> Pass values higher than 
        /// 1.0 to favor a y-closest hit-test.
        /// </summary>
        /// <param name="xValue"></param>
        /// <param name="yValue"></param>
        /// <param name="xyScaleRatio"></param>
        /// <param name="hitTestRadius"></param>
        /// <returns></returns>
        public int FindClosestPoint(IComparable xValue, IComparable yValue, double xyScaleRatio, double hitTestRadius)
        {
            int result = -1;

            if (xValue == null || yValue == null)
            {
                return result;
            }

            var xMid = xValue;

            lock (SyncRoot)
            {
                var yValues = this.yValues;

                var len = Count;

                var min = 0;
                var max = len - 1;

                var mid = xMid.ToDouble(); // All this casting may hit perf but required since X-types are generic and we have no native T + T
                // A ratio of zero means distance is measured on X only. Any other ratio folds the
                // Y distance in, scaled by the ratio.
                var isXScaled = xyScaleRatio.CompareTo(0) != 0;

                if (((IDataSeries)this).IsSorted)
                {
                    if (!isXScaled)
                    {
                        // Find nearest X. Also does second pass and checks left/right for closer hit
                        result = FindNearestIndex(mid, SearchMode.Nearest);
                    }
                    else
                    {
                        // Handle the case where x is more important, i.e. xyScaleRatio < 1.0
                        double minMid;
                        double maxMid;

                        // With an X-only search, the scan window is narrowed to points within
                        // hitTestRadius of x. The max variable then becomes a count relative to
                        // min, for use in the loop below.
                        minMid = mid - hitTestRadius;
                        var minIndex  = FindNearestIndex(minMid, SearchMode.RoundDown);
                        var minLoop = minIndex - 1;
                        minMid = GetXValue(minIndex);
                        maxMid = mid + hitTestRadius;
                        
                        var maxIndex = FindNearestIndex(maxMid , SearchMode.RoundUp);
                        var maxLoop = maxIndex + 1;

                        // Check <x + half range, (left of x)
                        if (minIndex >= 0)
                        {  
                            // iterate back in the array until the mid-y value is no longer < minX.
                            while (minLoop >= 0 && GetXValue(minLoop).CompareTo(minMid) == 0)
                            {
                                minIndex = minLoop;
                                minLoop--;
                            }

                            min = minIndex;
                        }

                        // Check >x + half range, (right of x)                        
                        if (maxIndex >= 0)
                        {
                            maxMid = GetXValue(maxIndex);
                                // iterate forward in the array until the mid-y value is > maxX
                                while (maxLoop < len && GetXValue(maxLoop).CompareTo(maxMid) == 0)
                                {
                                    maxIndex = maxLoop;
                                    maxLoop++;
                                }

                           max = maxIndex;
                         }

                        max = max - min;
                    }
                }

                if (result == -1)
                {
                    double xDistance;

                    var resultDistance = Double.MaxValue;

                    // Last distance is practically, pixel distance
                    for (var i = min; i < min + max + 1; i++)
                    {
                        xDistance = Math.Abs(GetXValue(i) - mid);

                        // y-value (if xScaled). If it is not, only the X distance is used
                        if (isXScaled)
                        {
                            // yValue is unboxed straight to TY, so it must be of exactly that type
                            // or the cast throws.
                            var yDistance = YMath.ToDouble(YMath.Subtract(yValues[i], (TY)(object)yValue));
                            xDistance += Math.Abs(yDistance)*xyScaleRatio;
                        }

                        // The negated comparison also skips a NaN distance, so points with a NaN Y
                        // are never chosen.
                        if (!(xDistance < resultDistance))
                        {
                            continue;
                        }

                        resultDistance = xDistance;
                        result = i;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the index of the start point of the line segment closest to the specified x and y values
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="xyScaleRatio"></param>
        /// <param name="xRadius"></param>
        /// <param name="drawNanAs"></param>
        /// <returns></returns>
        public int FindClosestLine(IComparable x, IComparable y, double xyScaleRatio, double xRadius, LineDrawMode drawNanAs)
        {
            var result = -1;

            var len = Count;

            // A line needs at least two points.
            if (len < 2 || x == null || y == null)
            {
                return result;
            }

            var foundIndex = -1;

            lock (SyncRoot)
            {
                var yValues = this.yValues.ToUncheckedList(); // Some casting/performance/GC hit
                var yValue = (TY)(object)y;
                var startIndex = 0;

                var xLeft = x.ToDouble() - xRadius;
                var xRight = x.ToDouble() + xRadius;

                if (((IDataSeries)this).IsSorted)
                {
                    var firstBefore = FindNearestIndex(xLeft, SearchMode.RoundDown);
                    var firstAfter = FindNearestIndex(xRight, SearchMode.RoundUp);

                    // Unless NaN is drawn as a gap, the window is widened past NaN points to the
                    // nearest real values, because the drawn line bridges them. One extra point is
                    // added on the right so that the last segment is tested.
                    if (drawNanAs != LineDrawMode.Gaps)
                    {
                        // Find a value in Y that does not represent NaN
                        while (firstBefore > 0 && UniformXyDataSeries<TY>.YMath.IsNaN(yValues[firstBefore]))
                        {
                            firstBefore--;
                        }

                        while (firstAfter < Count - 1 && UniformXyDataSeries<TY>.YMath.IsNaN(yValues[firstAfter]))
                        {
                            firstAfter++;
                        }

                        if (firstAfter < Count - 1)
                        {
                            // Ensure the nearest-point within the range isn't culled
                            firstAfter++;
                        }
                    }

                    foundIndex = startIndex = firstBefore;
                    // len counts the points from firstBefore to firstAfter inclusive. The loop
                    // below starts from the segment after startIndex.
                    len = firstAfter - firstBefore + 1;
                }

                if (startIndex == -1 || startIndex >= yValues.Length)
                {
                    return -1;
                }

                var xCoord = GetXValue(0);
                // Y is multiplied by xyScaleRatio for the mouse point and for every vertex, so the
                // distance is measured in the same scaled space.
                var xyMouse = new Point(x.ToDouble(), UniformXyDataSeries<TY>.YMath.ToDouble(yValue)*xyScaleRatio);
                var distance = double.MaxValue;

                var prevX = xCoord + XStep*startIndex;
                var prevY = UniformXyDataSeries<TY>.YMath.ToDouble(yValues[startIndex])*xyScaleRatio;

                var firstIndex = startIndex;
                var lastIndex = startIndex + len;

                for (var i = startIndex + 1; i < lastIndex; i++)
                {
                    var currValue = yValues[i];

                    if (UniformXyDataSeries<TY>.YMath.IsNaN(currValue))
                    {
                        // In gap mode a NaN breaks the line: prevY becomes NaN, so the next
                        // segment yields a NaN distance and can never be chosen.
                        if (drawNanAs == LineDrawMode.Gaps)
                        {
                            prevY = double.NaN;
                        }
                        continue;
                    }

                    var currX = xCoord + XStep*i;
                    var currY = UniformXyDataSeries<TY>.YMath.ToDouble(currValue)*xyScaleRatio;

                    // Segments lying wholly left of xLeft or wholly right of xRight are skipped.
                    // The index returned is the segment's start point.
                    if (!(prevX < xLeft && currX < xLeft) && !(prevX > xRight && currX > xRight))
                    {   
                        var currDistance = PointUtil.DistanceFromLine(xyMouse, new Point(prevX, prevY), new Point(currX, currY), true);

                        if (currDistance < distance)
                        {
                            foundIndex = firstIndex;
                            distance = currDistance;
                        }
                    }

                    prevX = currX;
                    prevY = currY;
                    firstIndex = i;                    
                }
            }

            return foundIndex;
        }       

        /// <summary>
        /// Finds closest index for specified data range based on X coordinate of data points
        /// </summary>
        /// <param name="x"></param>
        /// <param name="searchMode">Selects behavior method depending on closest value is found and exact value is not</param>
        /// <returns>Index for closest value</returns>
        internal int FindNearestIndex(double x, SearchMode searchMode)
        {
            var firstValue = GetXValue(0);
            // Outside the data, Exact gives -1 and the other modes clamp to the nearest end. Exact
            // hits on the first or last X return directly, without the index math.
            if (x.CompareTo(firstValue) < 0)
            {
                return searchMode == SearchMode.Exact ? -1 : 0;
            }

            if (x.CompareTo(firstValue) == 0)
            {
                return 0;
            }

            // Last value of the axis
            var lastValue = firstValue + XStep*(ulong)(Count - 1);
            if (x.CompareTo(lastValue) > 0)
            {
                return searchMode == SearchMode.Exact ? -1 : Count - 1;
            }

            // Middle
            if (x.CompareTo(lastValue) != 0)
            {
                return UniformIndexMath.GetNearestIndex(firstValue, XStep, x, SearchModeExtensions.ToSearchIndexMode(searchMode));
            }

            // if values equal return last index
            return Count - 1;
        }

        /// <summary>
        /// Gets a value indicating whether updates on this data series are currently suspended
        /// </summary>
        public bool IsSuspended
        {
            get
            {
                return UpdateSuspender.GetIsSuspended(this);
            }
        }

        /// <summary>
        /// Suspends Updates on this DataSeries. Improves performance when altering series in a loop.
        /// If you want to call Clear and add new data, then you call this method.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// If you want to call Clear and add new data, then you call this method, using <see cref="ResumeUpdates" /> when you are finished. Improves performance when altering series in a loop.
        /// </remarks>
        public IUpdateSuspender SuspendUpdates()
        {
            // When the series has a surface, the surface lock is taken here and handed to the
            // suspender. ResumeUpdates releases it from suspender.Tag, so the two calls must be
            // paired on the same thread.
            var surface = ParentSurface;
            if (surface != null)
            {
                Monitor.Enter(surface.SyncRoot);
                return new UpdateSuspender(this, surface.SyncRoot);
            }
            else
            {
                return new UpdateSuspender(this);
            }
        }

        /// <summary>
        /// Resumes Updates on this DataSeries after they have been suspended by calling <see cref="SuspendUpdates" />. 
        /// </summary>
        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                // One DataChanged and Cleared notification replaces everything that was suppressed
                // while suspended.
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.None);
            }
            if (suspender.Tag != null)
            {
                Monitor.Exit(suspender.Tag);
            }
        }

        /// <summary>
        /// Decrements the suspend on this entity
        /// </summary>
        public void DecrementSuspend() { }

        /// <summary>
        /// Tells us if this datasource is sorted. A uniform data series is always sorted.
        /// </summary>
        bool IDataSeries.IsSorted
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the minimum spacing between X values, which equals <see cref="XStep"/>
        /// </summary>
        double IDataSeries.MinXSpacing
        {
            get { return XStep; }
        }

        /// <summary>
        /// Gets the type of the X values of the DataSeries
        /// </summary>
        System.Type IDataSeries.XType
        {
            get { return typeof (Double); }
        }

        /// <summary>
        /// Gets the X values of the DataSeries
        /// </summary>
        IList IDataSeries.XValues
        {
            get
            {
                // The X list is rebuilt on every read, so its count and start follow the current
                // data and fifo offset. It is computed and read-only, and most IList members
                // throw.
                RefreshXValues();
                return impXValues;
            }
        }
        
        private void RefreshXValues()
        {
            if (impXValues == null)
            {
                impXValues = new UniformXValues();
            }

            impXValues.Count = Count;
            impXValues.XStart = GetXValue(0);
            impXValues.XStep = XStep;
        }

        private class UniformXValues : IList
        {
            private double xStart = 0;
            private double xStep = 1.0;
            private int count;

            public double XStart
            {
                get
                {
                    return xStart;
                }
                set
                {
                    xStart = value;
                }
            }

            public double XStep
            {
                get
                {
                    return xStep;
                }
                set
                {
                    xStep = value;
                }
            }

            public int Count
            {
                get
                {
                    return count;
                }
                set
                {
                    count = value;
                }
            }

            public IEnumerator GetEnumerator()
            {
                return Enumerable.Range(0, Count).Select(i => XStart + (XStep*i)).GetEnumerator();
            }

            public void CopyTo(Array array, int index)
            {
                throw new NotSupportedException();
            }

            public object SyncRoot { get; } = new object();

            public int Add(object value)
            {
                throw new NotSupportedException();
            }

            public bool Contains(object value)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public int IndexOf(object value)
            {
                throw new NotSupportedException();
            }

            public void Insert(int index, object value)
            {
                throw new NotSupportedException();
            }

            public void Remove(object value)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            public object this[int index]
            {
                get
                {
                    return (XStart + (XStep*index));
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public bool IsSynchronized { get { return false; } }

            public bool IsReadOnly { get { return true; } }

            public bool IsFixedSize { get { return true; } }
        }


        /// <summary>
        /// Gets a value indicating whether unsorted data is accepted. A uniform data series never accepts unsorted data
        /// </summary>
        bool IDataSeries.AcceptsUnsortedData
        {
            get { return false; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the data distribution arguments passed to this series
        /// </summary>
        internal UniformDataDistributionArgs<TY> DataDistributionArgs { get { return dataDistributionArgs; } }

        /// <summary>
        /// Gets the start index of the fifo buffer
        /// </summary>
        internal ulong FifoStartIndex => GetFifoStartIndex();

        /// <summary>
        /// Internal implementation which checks whether the data contains any Double.NaN or boundary values 
        /// and sets internal state accordingly.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="length"></param>
        private void ScanForBoundaryValues(int first, int length)
        {
            // When the caller supplied distribution args, the flags are never computed here and
            // the args are taken as the answer.
            if (dataDistributionArgs != null)
            {
                return;
            }

            // An empty series cannot hold NaN or boundary values, so both flags are cleared and
            // the backing array is not read.
            if (Count == 0)
            {
                containsNaN = false;
                containsBoundaryValues = false;
                return;
            }

            // A complete update of the data (reset, fifo wrap) requires scanning all the data
            if (Count == length || (fifoCapacity.HasValue && Count == fifoCapacity.Value) || length == 0)
            {
                // A complete rewrite, an empty range or a full fifo buffer rescans every value,
                // because a partial scan can only set the flags and never clear them. For example,
                // a NaN that was overwritten or shifted out of a wrapped buffer would otherwise
                // keep containsNaN true forever.
                var info = ValueScanner.ScanFlags<TY>(yValues.ItemsArray, 0, Count);
                containsNaN = info.ContainsNaN;
                containsBoundaryValues = info.ContainsBoundaryValues;
                return;
            }

            // Partial scans are OR-ed into the current flags, so appending or inserting only adds
            // to what is already known; a removed NaN is only forgotten by a full rescan.
            var partialInfo = ValueScanner.ScanFlags<TY>(yValues.ItemsArray, first, length);
            containsNaN |= partialInfo.ContainsNaN;
            containsBoundaryValues |= partialInfo.ContainsBoundaryValues;
        }

        /// <summary>
        /// Resets this <see cref="IDataSeries"/> to empty and clears all data. Triggers the <see cref="DataSeriesChanged"/> event
        /// </summary>
        /// <param name="releaseMemory"></param>
        public void Clear(bool releaseMemory = false)
        {
            lock (SyncRoot)
            {
                var count = Count;
                yValues.Clear();
                // Clearing keeps the buffers unless releaseMemory is set. The event reports the
                // number of points removed.
                metadata?.Clear();
 
                if (releaseMemory)
                {
                    yValues = new ItemBuffer<TY>();
                    metadata = new ItemBuffer<IPointMetadata>();
                    ExtremeResamplersBuffers.ReleaseMemory();
                }

                ScanForBoundaryValues(0, 0);

                // Any change that moves or rewrites existing points clears the cached resampling
                // state, so the next ToPointSeries cannot reuse stale ranges.
                ResetLastResamplingParams();
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.Clear, 0, count);
            }            
        }

        /// <summary>
        /// Appends a new Y-value to the end of the data source
        /// </summary>
        /// <param name="yValue">The new Y-value to append</param>
        public void Append(TY yValue)
        {
            Append(yValue, null);
        }

        /// <summary>
        /// Appends a new Y-value to the end of the data source
        /// </summary>
        /// <param name="yValue">The new Y-value to append</param>
        /// <param name="metadata">Optional metadata which will be appended to the datapoint</param>
        public void Append(TY yValue, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                yValues.Add(yValue);
                // Metadata stays the same length as the Y values. FillEmptyWithPoint pads it so
                // that the new metadata lands at the last index.
                SciListExtensions.FillEmptyWithPoint(metadata, Count, ref this.metadata);
                ScanForBoundaryValues(this.yValues.Count - 1, 1);
                // The reported start is the point before the new one, so the segment joining it to
                // the new point is redrawn.
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append, Math.Max(yValues.Count - 2, 0), 1);
            }
        }

        /// <summary>
        /// Appends a range of Y-values to the dataseries
        /// </summary>
        /// <param name="yValues">A collection of Y-values</param>
        public void Append(IEnumerable<TY> yValues)
        {
            Append(yValues, null);
        }

        /// <summary>
        /// Appends a range of Y-values to the dataseries
        /// </summary>
        /// <param name="yValues">A collection of Y-values</param>
        /// <param name="metadata">Optional metadata which will be associated with these points</param>
        public void Append(IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                var oldCount = Count;

                // Y values are added before metadata is padded, so Count already includes the new
                // points. Any mismatch that is left over throws.
                this.yValues.AddRange(yValues);
                SciListExtensions.PadAndAppendPoints(metadata, Count - oldCount, Count, ref this.metadata);

                if (this.metadata.HasValues && this.metadata.Count != this.yValues.Count)
                {
                    SciListExtensions.ThrowInvalidOperation();
                }

                var count = Count - oldCount;
                ScanForBoundaryValues(oldCount, count);
                // The reported start again includes one point before the appended block; a block
                // appended to an empty series starts at 0.
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append, Math.Max(Count - count - 1, 0), count);
            }
        }

        /// <summary>
        /// Resets the data series from the user-provided array of Y values
        /// </summary>
        /// <param name="yValues"></param>
        public void Reset(IEnumerable<TY> yValues)
        {
            if (IsFifo)
            {
                throw new NotSupportedException(string.Format(FifoNotSupportedFormat, "Reset"));
            }

            lock (SyncRoot)
            {
                ArgumentGuard.NotNull(yValues, "yValues");
                var count = yValues.Count();

                // A longer input replaces the array. A shorter or equal one is copied in place
                // after SetCount, which keeps the allocated capacity.
                if (count > Count)
                {
                    this.yValues = new ItemBuffer<TY>(yValues);
                }
                else
                {
                    this.yValues.SetCount(count);
                    CopyToYValues(0, yValues, 0, count);
                }

                ScanForBoundaryValues(0, Count);
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Reset, 0, 0);
            }
        }

        /// <summary>
        /// Resets the data series from the user-provided array of Y values
        /// </summary>
        /// <param name="yValues"></param>
        /// <param name="metadata"></param>
        public void Reset(IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                Reset(yValues);

                // Metadata is replaced outright. If it is non-empty, it must match the new Y
                // count.
                this.metadata = new ItemBuffer<IPointMetadata>(metadata);

                if (this.metadata.HasValues && this.yValues.Count != this.metadata.Count)
                {
                    SciListExtensions.ThrowInvalidOperation();
                }

                ScanForBoundaryValues(0, Count);
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Reset, 0, 0);
            }
        }
   

        /// <summary>
        /// Updates the data series values at the destination index from the specified source index and count.
        /// This method cannot be used to update the X values
        /// </summary>
        /// <param name="destinationIndex">Starting index of the data to be updated</param>
        /// <param name="source">Source of the data to be updated</param>
        /// <param name="sourceIndex">start index in source to copy from</param>
        /// <param name="count">amount of values in array to copy starting from startIndex</param>
        public void Update(int destinationIndex, IList<TY> source, int sourceIndex, int count)
        {
            if (IsFifo)
            {
                throw new NotSupportedException(string.Format(FifoNotSupportedFormat, "Update"));
            }

            lock (SyncRoot)
            {
                CopyToYValues(destinationIndex, source, sourceIndex, count);
                ScanForBoundaryValues(destinationIndex, count);
                ResetLastResamplingParams();
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update, destinationIndex, count);
            }
        }

        /// <summary>
        /// Copies values from the source into the Y values buffer.
        /// </summary>
        /// <param name="destinationIndex">Starting index of the data to be updated</param>
        /// <param name="source">Source of the data to be updated</param>
        /// <param name="sourceIndex">start index in source to copy from</param>
        /// <param name="count">amount of values in array to copy starting from startIndex</param>
        private void CopyToYValues(int destinationIndex, IEnumerable<TY> source, int sourceIndex, int count)
        {
            try
            {
                lock (SyncRoot)
                {
                    // A null source copies nothing, without error.
                    var sourceArray = source as TY[] ?? source?.ToArray();
                    if (sourceArray == null)
                    {
                        return;
                    }

                    // ConstrainedCopy either copies everything or nothing. A destination too small
                    // for the data is rethrown as InvalidOperationException.
                    Array.ConstrainedCopy(sourceArray, sourceIndex, this.yValues.ItemsArray, destinationIndex, count);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Update operation failed for the data series values, probably the data array updated was not big enough to accommodate the values.", e);
            }
        }

        /// <summary>
        /// Overwrites (updates) a single data point into the <see cref="YValues"/> buffer
        /// </summary>
        /// <param name="index">The index of the point to overwrite</param>
        /// <param name="yValue">The new y-value</param>
        public void Update(int index, TY yValue)
        {
            if (IsFifo)
            {
                throw new NotSupportedException(string.Format(FifoNotSupportedFormat, "Update"));
            }

            lock (SyncRoot)
            {
                this[index] = yValue;
                // This is a full rescan and not a one-point scan, because the overwritten value
                // may have been the only NaN.
                ScanForBoundaryValues(0, Count);
                ResetLastResamplingParams();
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update, index, 0);
            }
        }

        /// <summary>
        /// Updates the <see cref="YValues"/> at the index to the specified value and updates the <see cref="IPointMetadata"/> associated with this
        /// datapoint, if specified. Calling this method with null <see cref="IPointMetadata"/> will NOT nullify any metadata already in place
        /// </summary>
        /// <param name="index">The index to overwrite</param>
        /// <param name="yValue">The new y-value</param>
        /// <param name="metadata">Optional new metadata</param>
        public void Update(int index, TY yValue, IPointMetadata metadata)
        {
            if (IsFifo)
            {
                throw new NotSupportedException(string.Format(FifoNotSupportedFormat, "Update"));
            }

            lock (SyncRoot)
            {
                // Metadata is set before the Y update, so that the single change event raised by
                // Update sees both. Null metadata leaves any existing entry as it is.
                SciListExtensions.SetPointPadded(index, metadata, Count, ref this.metadata);
                Update(index, yValue);

                if (this.metadata.HasValues && yValues.Count != this.metadata.Count)
                {
                    SciListExtensions.ThrowInvalidOperation();
                }
            }
        }

        /// <summary>
        /// Removes an item at the zero-based index from the data series
        /// </summary>
        /// <param name="index">zero-based index of item to remove</param>
        public void RemoveAt(int index)
        {
            RemoveRange(index, 1);
        }

        /// <summary>
        /// Removes a range of items from the datasource
        /// </summary>        
        /// <param name="startIndex">The zero-based index at which the range of items starts.</param>
        /// <param name="count">The number of elements that should be removed</param>
        public void RemoveRange(int startIndex, int count)
        {
            if (IsFifo)
            {
                throw new NotSupportedException(string.Format(FifoNotSupportedFormat, "RemoveRange"));
            }

            lock (SyncRoot)
            {
                this.yValues.RemoveRange(startIndex, count);

                // Metadata is trimmed only when it holds values, so that it keeps the same length
                // as Y.
                if (this.metadata.HasValues)
                {
                    this.metadata.RemoveRange(startIndex, count);
                }

                // Removing points can drop the only NaN, so the flags are rescanned in full.
                ScanForBoundaryValues(0, Count);

                ResetLastResamplingParams();
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Remove, startIndex, count);
            }
        }

        /// <summary>
        /// Inserts an item to the DataSeries at the specified index
        /// </summary>
        /// <param name="index">zero-based index of position to insert point</param>
        /// <param name="yValue">New item 'Y' data-value to insert at the specified index</param>
        public void Insert(int index, TY yValue)
        {
            Insert(index, yValue, null);
        }

        /// <summary>
        /// Inserts an item to the DataSeries at the specified index
        /// </summary>
        /// <param name="index">zero-based index of position to insert point</param>
        /// <param name="yValue">New item 'Y' data-value to insert at the specified index</param>
        /// <param name="metadata">Optional metadata, which will be inserted to the associated index</param>
        public void Insert(int index, TY yValue, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                yValues.Insert(index, yValue);
                // Metadata is padded or inserted so that it stays index-aligned with Y after the
                // insert.
                SciListExtensions.InsertFilledPoint(index, metadata, Count, ref this.metadata);

                // Only the inserted point is scanned. The flags can only become true here, which
                // is correct for an insert.
                ScanForBoundaryValues(index, 1);
                ResetLastResamplingParams();
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Insert, index, 1);
            }
        }

        /// <summary>
        /// Inserts a range of Y values into the DataSeries at the index specified
        /// </summary>
        /// <param name="index">The index to insert the new data at</param>
        /// <param name="yValues">An enumerable collection of Y values</param>
        public void InsertRange(int index, IEnumerable<TY> yValues)
        {
            InsertRange(index, yValues, null);
        }

        /// <summary>
        /// Inserts a collection of elements into the DataSeries at the index specified.
        /// </summary>
        /// <param name="index">The index to insert the new data at</param>
        /// <param name="yValues">An enumerable collection of Y values</param>
        /// <param name="metadata">Optional metadata which will be inserted at the index, with the provided yValues</param>
        public void InsertRange(int index, IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                var oldCount = Count;
                this.yValues.InsertRange(index, yValues);
                SciListExtensions.PadAndInsertPoints(index, metadata, Count - oldCount, Count, ref this.metadata);

                if (this.metadata.HasValues && this.metadata.Count != this.yValues.Count)
                {
                    SciListExtensions.ThrowInvalidOperation();
                }

                var count = Count - oldCount;
                ScanForBoundaryValues(index, count);

                ResetLastResamplingParams();
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Insert, index, count);
            }
        }

        #endregion
    }
}
