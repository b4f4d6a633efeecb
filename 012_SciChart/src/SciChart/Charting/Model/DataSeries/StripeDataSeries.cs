using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Represents a DataSeries that paints fills between two specified points (X1,Y) and (X2,Y)
    /// </summary>
    /// <typeparam name="TX">The Type of the X dimension. Can be <see cref="DateTime"/>, <see cref="Double"/>, <see cref="Int32"/>, <see cref="Int16"/>, <see cref="Single"/>, <see cref="ushort"/> or <see cref="uint"/></typeparam>
    /// <typeparam name="TY">The Type of the Y dimension. Can be <see cref="DateTime"/>, <see cref="Double"/>, <see cref="Int32"/>, <see cref="Int16"/>, <see cref="Single"/>, <see cref="ushort"/> or <see cref="uint"/></typeparam>
    public partial class StripeDataSeries<TX, TY> : BindableObject, IStripeDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        /// <summary>
        /// These are shared per closed generic type, so every series with the same TX and TY uses
        /// the same math instance.
        /// </summary>
        public static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
        public static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;

        private EventHandler<DataSeriesChangedEventArgs> dataSeriesChangedHandler;
        private readonly object syncLock = new object();
        private int changeCounter;
        private WeakHolder<ISciChartSurface> parentSurfaceHolder;

        private StripeYValues yValuesBuffer;

        private ISciList<TX> xValuesList;
        private ISciList<TX> x1ValuesList;
        private ISciList<IPointMetadata> metadataList;

        private IndexRange lastPointRange;
        private IRange lastVisibleRange;
        private int lastFifoSize;
        private int lastFifoStartIndex;
        private int lastViewportWidth;
        private int lastRenderableSeriesHash;

        private IComparable storedYValue;
        private IComparable storedY1Value;
        private object tagValue;
        private string seriesNameValue;

        /// <summary>
        /// Creates an instance of the <see cref="StripeDataSeries{TX,TY}"/> class with an array of X-Values, an array of X1-Values and uses a default Y-Value of NaN.
        /// <para/>
        /// Default Y-Value means that the Y-Isnt set on underlying <see cref="IRenderableSeries"/> this instance is applied to, in which case <see cref="IRenderableSeries.YAxis"/> 
        /// is used to determine which Y-Values to render. 
        /// </summary>
        /// <param name="xValues">The X-Values array</param>
        /// <param name="x1Values">The X1-Values array</param>
        public StripeDataSeries(TX[] xValues, TX[] x1Values)
        {
            ArgumentGuard.NotNull(xValues, "xValues");
            ArgumentGuard.NotNull(x1Values, "x1Values");
            // The two arrays are paired by index, one start and one end per stripe, so their
            // lengths must match.
            ArgumentGuard.Assert(xValues.Length == x1Values.Length, String.Format(CultureInfo.InvariantCulture, "Array sizes must be the same in each {0} method argument", this.GetType()));
            xValuesList = new ItemBuffer<TX>(xValues);
            x1ValuesList = new ItemBuffer<TX>(x1Values);
        }
        /// <summary>
        /// Creates an instance of the <see cref="StripeDataSeries{TX,TY}"/> class with an array of X-Values, an array of X1-Values and a default Y-Value.
        /// <para/>
        /// Default Y-Value means that the Y-Isnt set on underlying <see cref="IRenderableSeries"/> this instance is applied to, in which case <see cref="IRenderableSeries.YAxis"/> 
        /// is used to determine which Y-Values to render. 
        ///
        /// </summary>
        /// <param name="xValues">The X-Values array</param>
        /// <param name="x1Values">The X1-Values array</param>
        /// <param name="yValue">The default Y-Axis value</param>
        /// <param name="y1Value">The default Y-Axis value</param>
        public StripeDataSeries(TX[] xValues, TX[] x1Values, TY yValue, TY y1Value)
            : this(xValues, x1Values)
        {
            // Equal levels would give a zero-height band, so they are rejected. Only the
            // constructor checks this; the property setters do not.
            ArgumentGuard.Assert(yValue.CompareTo(y1Value) != 0, String.Format(CultureInfo.InvariantCulture, "Y1-Value and Y1Value must be different in each {0} method argument", this.GetType()));
            storedYValue = yValue;
            storedY1Value = y1Value;
        }

        /// <summary>
        /// Creates an instance of the <see cref="StripeDataSeries{TX,TY}"/> class with an array of X/Values, and an array of <see cref="IPointMetadata"/> 
        /// associated with each X/Y point.
        /// <para/>
        /// Default Y-Value means that the Y-Isnt set on underlying <see cref="IRenderableSeries"/> this instance is applied to, in which case <see cref="IRenderableSeries.YAxis"/> 
        /// is used to determine which Y-Values to render. 
        ///
        /// </summary>
        /// <param name="xValues">The X-Values array</param>
        /// <param name="x1Values">The X1-Values array</param>
        /// <param name="metadata">The array of <see cref="IPointMetadata"/></param>
        public StripeDataSeries(TX[] xValues, TX[] x1Values, IPointMetadata[] metadata)
            : this(xValues, x1Values)
        {
            // Metadata is paired by index with the stripes, so it must be the same length as the X
            // arrays.
            ArgumentGuard.NotNull(metadata, "heightFractions");
            ArgumentGuard.Assert(metadata.Length == xValues.Length, String.Format(CultureInfo.InvariantCulture, "Size of there heightFractions array must match the xValues array in each {0} method argument", this.GetType()));
            metadataList = new ItemBuffer<IPointMetadata>(metadata);
        }

        /// <summary>
        /// Creates an instance of the <see cref="StripeDataSeries{TX,TY}"/> class with an array of X-Values, an array of X1-Values, an array of 
        /// <see cref="IPointMetadata"/> and a default Y-Value.
        /// <para/>
        /// Default Y-Value means that the Y-Isnt set on underlying <see cref="IRenderableSeries"/> this instance is applied to, in which case <see cref="IRenderableSeries.YAxis"/> 
        /// is used to determine which Y-Values to render. 
        ///
        /// </summary>
        /// <param name="xValues">The X-Values array</param>
        /// <param name="x1Values">The X1-Values array</param>
        /// <param name="yValue">The default Y-Axis value</param>
        /// <param name="y1Value">The default Y1-Axis value</param>
        /// <param name="metadata">The array of <see cref="IPointMetadata"/></param>
        public StripeDataSeries(TX[] xValues, TX[] x1Values, TY yValue, TY y1Value, IPointMetadata[] metadata)
            : this(xValues, x1Values, yValue, y1Value)
        {
            ArgumentGuard.NotNull(metadata, "heightFractions");
            ArgumentGuard.Assert(metadata.Length == xValues.Length, String.Format(CultureInfo.InvariantCulture, "Size of there heightFractions array must match the xValues array in each {0} method argument", this.GetType()));
            metadataList = new ItemBuffer<IPointMetadata>(metadata);
        }

        /// <summary>
        /// Occurs when data is changed on this DataSeries. Use this event to get notified of changes to the DataSeries
        /// </summary>
        public event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged
        {
            add
            {
                EventHandler<DataSeriesChangedEventArgs> initialValue;
                EventHandler<DataSeriesChangedEventArgs> currentValue = dataSeriesChangedHandler;
                do
                {
                    initialValue = currentValue;
                    // This is a lock-free subscribe. If another thread changed the handler between
                    // the read and the swap, CompareExchange returns the newer delegate and the
                    // loop retries with it, so no subscription is lost.
                    currentValue = Interlocked.CompareExchange(ref dataSeriesChangedHandler, initialValue + value, initialValue);
                } while (initialValue != currentValue);
            }
            remove
            {
                EventHandler<DataSeriesChangedEventArgs> initialValue;
                EventHandler<DataSeriesChangedEventArgs> currentValue = dataSeriesChangedHandler;
                do
                {
                    initialValue = currentValue;
                    // Same retry loop as add, so concurrent unsubscribes cannot overwrite each
                    // other.
                    currentValue = Interlocked.CompareExchange(ref dataSeriesChangedHandler, initialValue - value, initialValue);
                } while (initialValue != currentValue);
            }
        }

        /// <summary>
        /// Gets or Sets the default Y-Value to use when a renderable series has NaN set for YValue. 
        /// <para/>
        /// Default Y-Value means that the Y-Isnt set on underlying <see cref="IRenderableSeries"/> this instance is applied to, in which case <see cref="IRenderableSeries.YAxis"/> 
        /// is used to determine which Y-Values to render. 
        /// </summary>
        public TY YValue
        {
            get
            {
                // When no default Y is stored, the getter reports the current YRange edge. It
                // therefore changes as the axis scrolls and is never null.
                return (TY)(storedYValue ?? YRange.Min);
            }
            set
            {
                // NaN is ignored: the stored value stays as it was and no change event is raised.
                if (!YMath.IsNaN(value))
                {
                    storedYValue = value;
                    OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the default Y-Value to use when a renderable series has NaN set for YValue. 
        /// <para/>
        /// Default Y-Value means that the Y-Isnt set on underlying <see cref="IRenderableSeries"/> this instance is applied to, in which case <see cref="IRenderableSeries.YAxis"/> 
        /// is used to determine which Y-Values to render. 
        /// </summary>
        public TY Y1Value
        {
            get
            {
                // As for YValue, an unset value falls back to the live YRange maximum.
                return (TY)(storedY1Value ?? YRange.Max);
            }
            set
            {
                if (!YMath.IsNaN(value))
                {
                    storedY1Value = value;
                    OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the Tag for this StripeDataSeries. You can attach your own data or use the property to identify this instance
        /// </summary>
        public object Tag { get { return tagValue; } set { tagValue = value; } }
        /// <summary>
        /// Gets or Sets the Name for this StripeDataSeries. You can attach your own data or use the property to identify this instance
        /// </summary>
        public string SeriesName { get { return seriesNameValue; } set { seriesNameValue = value; } }
        /// <summary>
        /// Gets an object to use if you wish to Lock the DataSeries externally
        /// </summary>
        public object SyncRoot { get { return syncLock; } }

        /// <summary>
        /// Gets the Count of this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public int Count { get { return xValuesList.Count; } }
        /// <summary>
        /// Gets the ChangeCount on this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public int ChangeCount { get { return changeCounter; } }

        /// <summary>
        /// Gets the <see cref="Type"/> of the X-Axis
        /// </summary>
        public Type XType { get { return typeof(TX); } }
        /// <summary>
        /// Gets the <see cref="Type"/> of the Y-Axis
        /// </summary>
        public Type YType { get { return typeof(TY); } }

        /// <summary>
        /// Get the XRange over all X-Values or null if this DataSeries is empty
        /// </summary>
        public IRange XRange
        {
            get
            {
                TX min, max;
                lock (SyncRoot)
                {
                    // When the series is empty these stay as type max and type min. The result is
                    // then an inverted range rather than null.
                    min = XMath.MaxValue;
                    max = XMath.MinValue;
                    if (xValuesList.Count > 0)
                    {
                        // The X range runs from the first stripe's start to the last stripe's end.
                        // This only covers every stripe if stripes are ordered by X, which
                        // IsSorted and DataIsSortedAscending also assume.
                        min = this[0].X;
                        max = this[xValuesList.Count - 1].X1;
                    }
                }
                return RangeFactory.NewRange(min, max);
            }
        }
        /// <summary>
        /// Gets the first (minimum) X-Value of this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public IComparable XMin { get { return XRange.Min; } }
        /// <summary>
        /// Gets the last (maximum) X- or X1-Value of this <see cref="StripeDataSeries{TX,TY}"/> depending on which is larger
        /// </summary>
        public IComparable XMax { get { return XRange.Max; } }
        /// <summary>
        /// Gets the Range over all Y-Values or null if this DataSeries is empty
        /// </summary>
        public IRange YRange
        {
            get
            {
                lock (SyncRoot)
                {
                    IComparable min;
                    IComparable max;
                    if (storedYValue != null && storedY1Value != null)
                    {
                        min = storedYValue;
                        max = storedY1Value;
                    }
                    else
                    {
                        // When a default Y level is unset, that edge comes from the visible range
                        // of the Y axis used by the first renderable series bound to this data
                        // series. The stripe then spans the full visible height on that side.
                        IAxis yAxis = null;
                        if (ParentSurface != null)
                        {
                            var renderableSeries = ParentSurface.RenderableSeries;
                            if (renderableSeries != null)
                            {
                                // The Y axis is taken from the first renderable series bound to
                                // this data series. If several series share it, the others are not
                                // consulted.
                                var firstOrDefault = renderableSeries.FirstOrDefault(BelongsToThisSeries);
                                if (firstOrDefault != null)
                                    yAxis = firstOrDefault.YAxis;
                            }
                        }
                        if (yAxis != null)
                        {
                            min = storedYValue ?? yAxis.VisibleRange.Min;
                            max = storedY1Value ?? yAxis.VisibleRange.Max;
                        }
                        else
                        {
                            // With no surface, or no matching series, the fallback band is 0..1 in
                            // TY units.
                            var zeroValue = YMath.ZeroValue;

                            var oneValue = YMath.ZeroValue;
                            // Inc is applied to a zero value, so oneValue holds the type's zero
                            // plus one.
                            oneValue = YMath.Inc(ref oneValue);

                            min = storedYValue ?? zeroValue;
                            max = storedY1Value ?? oneValue;
                        }
                    }

                    // The two Y levels may be given in either order, so they are swapped here to
                    // keep Min <= Max. For example, yValue 10 with y1Value 4 gives the range
                    // 4..10.
                    return min.CompareTo(max) > 0 ? RangeFactory.NewRange(max, min) : RangeFactory.NewRange(min, max);
                }
            }
        }
        /// <summary>
        /// Gets the first (minimum) Y-Value of this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public IComparable YMin { get { return YRange.Min; } }
        /// <summary>
        /// Gets the last (maximum) Y-Value of this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public IComparable YMax { get { return YRange.Max; } }
        /// <summary>
        /// Gets the last Y-Value of this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public IComparable LatestYValue { get { return YMax; } }
        /// <summary>
        /// Gets the <see cref="DataSeriesType"/>. Always returns <see cref="DataSeriesType.Stripe"/> for this DataSeries Type
        /// </summary>
        public DataSeriesType DataSeriesType { get { return DataSeriesType.Stripe; } }
        /// <summary>
        /// Indicates there's values in this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public bool HasValues { get { return xValuesList.HasValues; } }

        /// <summary>
        /// Gets the List of X-Values
        /// </summary>
        public IList<TX> XValues { get { return xValuesList; } }
        /// <summary>
        /// Gets the List of X-Values
        /// </summary>
        IList IDataSeries.XValues { get { return (IList)xValuesList; } }

        /// <summary>
        /// Gets the List of X1-Values
        /// </summary>
        public IList<TX> X1Values { get { return x1ValuesList; } }
        /// <summary>
        /// Gets the List of X1-Values
        /// </summary>
        IList IStripeDataSeries.X1Values { get { return (IList)x1ValuesList; } }

        /// <summary>
        /// Gets the List of Y-Values
        /// </summary>
        IList IDataSeries.YValues
        {
            get
            {
                // One buffer is reused for every call and its size and levels are refreshed each
                // time. A reference held by a caller changes when this property is read again.
                if (yValuesBuffer == null) yValuesBuffer = new StripeYValues();
                yValuesBuffer.Count = this.Count;
                yValuesBuffer.MinValue = YMin;
                yValuesBuffer.MaxValue = YMax;
                return yValuesBuffer;
            }
        }

        /// <summary>
        /// Indicates that at least one of the <see cref="IPointMetadata"/> items is not null in this DataSeries
        /// </summary>
        public bool HasMetadata
        {
            get
            {
                var metadata = metadataList;
                if (metadata == null)
                    return false;
                return metadata.HasValues;
            }
        }
        /// <summary>
        /// Gets or Sets a List of <see cref="IPointMetadata"/> associated with each point in this <see cref="StripeDataSeries{TX,TY}"/>
        /// </summary>
        public IList<IPointMetadata> Metadata { get { return metadataList; } }

        /// <summary>
        /// Indexer property to get and set a single value 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
        public StripeValue<TX> this[int i]
        {
            get
            {
                if (i < 0 || i >= Count)
                    throw new ArgumentOutOfRangeException("i", "Index must be within the bounds of the DataSeries Count");
                // The getter always returns X as the smaller and X1 as the larger of the two
                // stored values, whatever order they were stored in. For example, stored 5 and 2
                // come back as X = 2, X1 = 5. XRange, ComputeIndexRange and ResampleStripes read
                // stripe edges through this indexer, so they can rely on X <= X1.
                return new StripeValue<TX> { X = XMath.Min(xValuesList[i], x1ValuesList[i]), X1 = XMath.Max(xValuesList[i], x1ValuesList[i]) };
            }
            set
            {
                if (i < 0 || i >= Count)
                    throw new ArgumentOutOfRangeException("i", "Index cannot be less than zero");

                // The setter normalises in the same way before storing, so values written here are
                // kept in ascending order in the two lists.
                xValuesList[i] = XMath.Min(value.X, value.X1);
                x1ValuesList[i] = XMath.Max(value.X, value.X1);

                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update, i, 1);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ISciChartSurface"/> that this DataSeries is linked or null
        /// </summary>
        public ISciChartSurface ParentSurface { get { return parentSurfaceHolder == null ? null : parentSurfaceHolder.Value;} set { parentSurfaceHolder = value == null ? null : new WeakHolder<ISciChartSurface>(value); } }
        /// <summary>
        /// Gets or Sets the FIFO capacity for this DataSeries. Setting this will not work for StripeDataSeries. FIFO buffering is not supported.
        /// </summary>
        public int? FifoCapacity { get { throw new InvalidOperationException(); } set { throw new InvalidOperationException(); } }

        /// <summary>
        /// Indicates that this DataSeries is configured to use FIFO Buffering. StripeDataSeries does not support FIFO
        /// so this will always return false.
        /// </summary>
        public bool IsFifo { get { return false; } }
        /// <summary>
        /// Indicates that this DataSeries is sorted, ie contains only ascending X-values and ascending FIFO-Values. 
        /// StripeDataSeries is always sorted so this will always return true.
        /// </summary>
        public bool IsSorted { get { return true; } }
        /// <summary>
        /// Gets the minimum spacing between X-Values. StripeDataSeries always returns -1
        /// </summary>
        public double MinXSpacing { get { return -1; } }
        /// <summary>
        /// Not supported by StripeDataSeries; getting or setting this property throws an <see cref="InvalidOperationException"/>
        /// </summary>
        public bool AcceptsUnsortedData { get { throw new InvalidOperationException(); } set { throw new InvalidOperationException(); } }
        /// <summary>
        /// Gets or sets whether this DataSeries is Sorted in Ascending X order. StripeDataSeries is always <see cref="IsSorted"/> so this will always return true
        /// </summary>
        public bool DataIsSortedAscending { get { return true; } }
        /// <summary>
        /// Gets or sets whether the data in this DataSeries is Evenly spaced data. StripeDataSeries violates this rule, so this will always return false
        /// </summary>
        public bool DataIsEvenlySpaced { get { return false; } }
        /// <summary>
        /// Gets or sets whether the data in this DataSeries contains NaN
        /// </summary>
        public bool DataContainsNaN { get { return false; } }
        bool IDataDistributionProvider.DataContainsBoundaryValues { get { return false; } }
        public bool IsSuspended { get { return UpdateSuspender.GetIsSuspended(this); } }

        public IUpdateSuspender SuspendUpdates()
        {
            var parentSurface = ParentSurface;
            if (parentSurface != null)
            {
                // The surface lock is taken here and passed as the suspender's Tag. ResumeUpdates
                // releases it, so every SuspendUpdates must be paired with a resume on the same
                // thread, or the surface stays locked.
                Monitor.Enter(parentSurface.SyncRoot);
                return new UpdateSuspender(this, parentSurface.SyncRoot);
            }
            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                // Changes made while suspended were not reported one by one, so resuming sends a
                // single change-and-cleared notification that makes listeners redraw everything.
                this.OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.None);
            }

            if (suspender.Tag != null)
            {
                // Releases the lock taken in SuspendUpdates. A suspender created without a surface
                // has no Tag and takes no lock.
                Monitor.Exit(suspender.Tag);
            }
        }

        public void DecrementSuspend()
        {
        }

        /// <summary>
        /// Increments <see cref="ChangeCount"/> and, unless updates are suspended, raises the <see cref="DataSeriesChanged"/> event
        /// </summary>
        /// <param name="dataSeriesUpdate"></param>
        /// <param name="dataSeriesAction"></param>
        /// <param name="startIndex"></param>
        /// <param name="changedItemsCount"></param>
        protected virtual void OnDataSeriesChanged(
            DataSeriesUpdate dataSeriesUpdate,
            DataSeriesAction dataSeriesAction,
            int startIndex = 0, int changedItemsCount = 0)
        {
            // The change counter rises even while updates are suspended. Consumers comparing
            // ChangeCount can still tell the data moved, although no event is sent until resume.
            Interlocked.Increment(ref changeCounter);
            if (IsSuspended)
            {
                return;
            }

            OnPropertyChanged("ChangeCount");

            // The handler is copied to a local first, so a concurrent unsubscribe between the null
            // check and the call cannot leave a null delegate to invoke.
            var handler = dataSeriesChangedHandler;
            if (handler == null) return;
            handler(this, new DataSeriesChangedEventArgs(dataSeriesUpdate, dataSeriesAction, startIndex, changedItemsCount));
        }

        /// <summary>
        /// Indicates that data has changed, this method updates <see cref="ChangeCount"/> and if there's a parent SciChartSurface attached
        /// invalidates it's size and in proper mode it will trigger ZoomToFit RangeMode as well.
        /// </summary>
        /// <param name="rangeMode"></param>
        /// <param name="hasDataChanged"></param>
        public void InvalidateParentSurface(RangeMode rangeMode, bool hasDataChanged = true)
        {
            if (hasDataChanged)
            {
                // The counter is raised directly without an event, so the surface redraws without
                // DataSeriesChanged listeners being told.
                Interlocked.Increment(ref changeCounter);
            }
            if (ParentSurface != null)
            {
                // Range modes not listed here leave the surface untouched.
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
        /// Gets an X-Range optionally eliminating the positive or negative X axis range (i.e. setting negative values to 0 (zero)
        /// </summary>
        /// <param name="getPositiveRange"></param>
        /// <returns></returns>
        public IRange GetXRange(bool getPositiveRange)
        {
            var range = XRange;

            if (!getPositiveRange)
            {
                return range;
            }

            IRange result = null;
            // Finds the first stripe whose start is at or above zero. The positive range runs from
            // that start to the overall maximum.
            var idxMid = xValuesList.FindIndex(true, XMath.ZeroValue, SciChart.Charting.Common.Extensions.SearchMode.RoundUp);
            if (idxMid >= 0)
            {
                // An index equal to Count means every stripe starts below zero, so no positive
                // range exists and null is returned. A negative index also returns null.
                if (idxMid < Count)
                {
                    result = RangeFactory.NewWithMinMax(range, xValuesList[idxMid], range.Max);
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a YRange at the specified <see cref="IndexRange"/> Range. Useful for autoranging on zoom events
        /// </summary>
        /// <param name="xIndexRange">The range describing X-Value indices</param>
        /// <returns>An instance of <see cref="IRange"/> or null</returns>
        public IRange GetWindowedYRange(IndexRange xIndexRange)
        {
            return this.GetWindowedYRange(xIndexRange, false);
        }

        /// <summary>
        /// Gets a YRange at the specified <see cref="IRange"/> Range. Useful for autoranging on zoom events
        /// </summary>
        /// <param name="xRange">The range describing X-Values. Only valid ranges will produce a result other than null</param>
        /// <returns>An instance of <see cref="IRange"/> or null</returns>
        public IRange GetWindowedYRange(IRange xRange)
        {
            return this.GetWindowedYRange(xRange, false);
        }

        /// <summary>
        /// Gets a YRange at the specified <see cref="IRange"/> Range. Useful for autoranging on zoom events
        /// </summary>
        /// <param name="xRange">The range describing X-Values. Only valid ranges will produce a result other than null</param>
        /// <param name="getPositiveRange"></param>
        /// <returns>An instance of <see cref="IRange"/> or null</returns>
        public IRange GetWindowedYRange(IRange xRange, bool getPositiveRange)
        {
            var visibleIndexRange = this.GetIndicesRange(xRange, SciChart.Charting.Common.Extensions.SearchMode.RoundDown, SciChart.Charting.Common.Extensions.SearchMode.RoundUp);

            return this.GetWindowedYRange(visibleIndexRange, getPositiveRange);
        }

        /// <summary>
        /// Gets a YRange at the specified <see cref="IndexRange"/> Range. Useful for autoranging on zoom events
        /// </summary>
        /// <param name="xIndexRange">The range describing X-Value indices</param>
        /// <param name="getPositiveRange"></param>
        /// <returns>An instance of <see cref="IRange"/> or null</returns>
        public IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            // The index range is not used: every window returns the same two Y levels.
            TY yMin, yMax;

            lock (SyncRoot)
            {
                yMin = (TY)YMin;
                yMax = (TY)YMax;

                // With getPositiveRange, a lower level at or below zero becomes one.
                if (getPositiveRange)
                {
                    var one = YMath.ZeroValue;
                    one = YMath.Inc(ref one);

                    if (yMin.CompareTo(YMath.ZeroValue) <= 0)
                        yMin = one;
                }
            }

            return new DoubleRange(yMin.ToDouble(), yMax.ToDouble());
        }

        private IndexRange ComputeIndexRange(IRange visibleRange, SciChart.Charting.Common.Extensions.SearchMode downSearchMode, SciChart.Charting.Common.Extensions.SearchMode upSearchMode)
        {
            IndexRange result = new IndexRange(-1, -1);

            var minValue = visibleRange.Min;
            var maxValue = visibleRange.Max;
            var xType = typeof(TX);

            TX min, max;
            // If the range type differs from TX, it is converted through double. For integer X
            // types, min is floored and max is ceiled so that partly covered values stay inside.
            // For example, 2.3..7.6 becomes 2..8.
            if (minValue.GetType() != xType)
            {
                var dMin = minValue.ToDouble();
                var dMax = maxValue.ToDouble();
                if (ValueSwapper.IsIntegerType(xType))
                {
                    dMin = Math.Floor(minValue.ToDouble());
                    dMax = Math.Ceiling(maxValue.ToDouble());
                }
                // If a bound cannot be represented in TX, FromDouble returns null and the type's
                // own min or max is used, leaving that side open.
                min = (TX)(NumericTypes.FromDouble(dMin, xType) ?? NumericTypes.MinValueOf(xType));
                max = (TX)(NumericTypes.FromDouble(dMax, xType) ?? NumericTypes.MaxValueOf(xType));
            }
            else
            {
                min = (TX)minValue;
                max = (TX)maxValue;
            }

            // This reads index 0 and Count - 1, so the series must be non-empty. GetIndicesRange
            // checks that before calling.
            var xFirst = this[0].X;
            var xLastX1 = this[this.xValuesList.Count - 1].X1;

            // A window entirely after the last end, or entirely before the first start, gives (-1,
            // -1). Callers must treat this as "nothing visible".
            if (xLastX1.CompareTo(min) < 0) return result;
            if (xFirst.CompareTo(max) > 0) return result;

            var startIndex = xValuesList.FindIndex(true, min, downSearchMode);
            var endIndex = x1ValuesList.FindIndex(true, max, upSearchMode);

            // The start index is found by stripe start. If the previous stripe ends at or after
            // min, it still overlaps the window, so it is included by stepping back one. For
            // example, stripes 0..5 and 6..9 with min 4 include the first stripe.
            if (startIndex >= 1 && x1ValuesList[startIndex - 1].CompareTo(min) >= 0)
                startIndex--;

            result.Min = startIndex;
            result.Max = endIndex;

            return result;
        }

        /// <summary>
        /// Gets the index range for the values array matching the inclusive <see cref="IRange"/> xRange passed in
        /// </summary>
        /// <param name="visibleRange">The range of values to search for</param>
        /// <param name="downSearchMode">Rounding mode to use to find the minimum range index</param>
        /// <param name="upSearchMode">Rounding mode to use to find the maximum range index</param>
        /// <returns>The <see cref="IndexRange"/> representing the min and max indices</returns>
        public IndexRange GetIndicesRange(IRange visibleRange, SciChart.Charting.Common.Extensions.SearchMode downSearchMode = SciChart.Charting.Common.Extensions.SearchMode.RoundDown, SciChart.Charting.Common.Extensions.SearchMode upSearchMode = SciChart.Charting.Common.Extensions.SearchMode.RoundUp)
        {
            var dataCount = this.xValuesList.Count;
            // Empty data, a null range or an undefined range all give (-1, -1) without searching.
            if (dataCount <= 0 || visibleRange == null || !visibleRange.IsDefined)
            {
                return new IndexRange(-1, -1);
            }

            return this.ComputeIndexRange(visibleRange, downSearchMode, upSearchMode);
        }

        /// <summary>
        /// Locates the closest stripe to a specified XY point using an X scale ratio and hit radius to measure distance
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="xyScaleRatio"></param>
        /// <param name="xRadius"></param>
        /// <param name="drawNanAs"></param>
        /// <returns></returns>
        public int FindClosestLine(IComparable x, IComparable y, double xyScaleRatio, double xRadius, LineDrawMode drawNanAs)
        {
            return FindClosestPoint(x, y, xyScaleRatio, xRadius);
        }

        /// <summary>
        /// Finds the closest point to the <paramref name="xValue"/> and <paramref name="yValue"/> supplied according 
        /// to the X:Y scale and sensitivity <paramref name="hitTestDataRadius"/> radius in Data-Space
        /// </summary>
        /// <param name="xValue">The X-Value in DataValues</param>
        /// <param name="yValue">The Y-Value in DataValues</param>
        /// <param name="xyScaleRatio">The ratio of Xpixels / Yvalues (i.e. the scale factor depending how wide the x span is)</param>
        /// <param name="hitTestDataRadius">
        /// The hit sensitivity radius in DataValue units i.e. if there are points 10 apart horizontally, a value of 3 would search within 3 DataValue units
        /// </param>
        /// <returns>The index of the point found or -1 if no matches</returns>
        public int FindClosestPoint(IComparable xValue, IComparable yValue, double xyScaleRatio, double hitTestDataRadius)
        {
            int result = -1;

            if (xValue == null)
            {
                return result;
            }

            lock (SyncRoot)
			{
				// A scale ratio of zero skips the Y test entirely, and the check falls through to
				// the X test.
				if (!(xyScaleRatio.CompareTo(0) == 0))
				{
					// The Y test applies only when both default levels are set. If either follows
					// the axis, the band fills the visible height, so any Y inside the plot is
					// taken as a hit.
					var isYHit = storedYValue == null || storedY1Value == null;

					// A negative ratio or a null Y leaves the result false, so the point is
					// reported as a miss.
					if (!isYHit && xyScaleRatio > 0 && yValue != null)
					{ 
						// The hit radius is in X data units, so it is divided by the X:Y ratio to
						// get a Y tolerance. For example, radius 3 with ratio 1.5 gives 2, so a
						// band 10..20 accepts Y values from 8 to 22.
						double yTolerance = hitTestDataRadius / xyScaleRatio;
                        var yDouble = yValue.ToDouble();
                        var min = this.YMin.ToDouble();
                        var max = this.YMax.ToDouble();

						isYHit = ((yDouble >= min - yTolerance) && (yDouble <= max + yTolerance));
					}

					if (!isYHit)
					{
						return result;
					}
				}
				
				// The nearest stripe is chosen by its start X. The hit is then confirmed against
				// the whole stripe width below.
				result = this.FindIndex(xValue, SciChart.Charting.Common.Extensions.SearchMode.Nearest);
				if (result < 0)
				{
					return result;
				}

				var value = xValue.ToDouble();

				// A hit means X lies within [start - radius, end + radius]. For example, a stripe
				// 10..20 with radius 3 accepts any X from 7 to 23; the stripe nearest by start is
				// the only one tested.
				if ((value.CompareTo(XValues[result].ToDouble() - hitTestDataRadius) >= 0) && (value.CompareTo(this.X1Values[result].ToDouble() + hitTestDataRadius) <= 0))
				{
					return result;
				}

				result = -1;
			}

            return result;
        }

        /// <summary>
        /// Converts data to a <see cref="HitTestInfo"/> object, providing information on the underlying data under the mouse cursor or touch point
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public HitTestInfo ToHitTestInfo(int index)
        {
            HitTestInfo result = default(HitTestInfo);

            lock (SyncRoot)
            {
                if (index < 0 || index >= Count)
                {
                    return HitTestInfo.Empty;
                }

                var hitTestInfo = new HitTestInfo
                {
                    DataSeriesIndex = index,
                    DataSeriesType = this.DataSeriesType,

                    DataSeriesName = this.SeriesName,


                    XValue = this[index].X, X1Value = this[index].X1, YValue = this.YMin, Y1Value = this.YMax,
                };

                if (HasMetadata)
                {
                    hitTestInfo.Metadata = Metadata[index];
                }
                result = hitTestInfo;
            }

            return result;
        }

        private void FillResamplingParams(ref ResamplingParams resamplingParams)
        {
            resamplingParams.IsSortedData = DataIsSortedAscending;
            resamplingParams.LastPointRange = lastPointRange;
            resamplingParams.LastVisibleRange = lastVisibleRange;
            resamplingParams.LastViewportWidth = lastViewportWidth;
            resamplingParams.LastFifoSize = lastFifoSize;
            resamplingParams.LastFifoStartIndex = lastFifoStartIndex;
            resamplingParams.LastRenderableSeriesHash = lastRenderableSeriesHash;
            resamplingParams.IsEvenlySpacedData = DataIsEvenlySpaced;
            resamplingParams.ContainsNaN = DataContainsNaN;
            resamplingParams.IsFifo = IsFifo;
            resamplingParams.EnableExperimentalResampling = false;
            resamplingParams.FifoSize = 0;
            resamplingParams.FifoStartIndex = 0;
        }

        private void ReadResamplingParams(ResamplingParams resamplingParams)
        {
            lastPointRange = resamplingParams.PointRange;
            lastVisibleRange = resamplingParams.VisibleRange;
            lastViewportWidth = resamplingParams.ViewportWidth;
            lastRenderableSeriesHash = resamplingParams.RenderableSeriesHash;
            lastFifoSize = resamplingParams.FifoSize;
            lastFifoStartIndex = resamplingParams.FifoStartIndex;
        }

        private void ResetResamplingState()
        {
            lastPointRange = default(IndexRange);
            lastVisibleRange = null;
            lastFifoSize = 0;
            lastFifoStartIndex = 0;
            lastViewportWidth = 0;
            lastRenderableSeriesHash = 0;
        }

        public IPointSeries ToPointSeries(ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointResamplerFactory factory, IPointSeries lastPointSeries)
        {

            lock (SyncRoot)
            {
                // The stored state from the previous call must be copied in before ShouldResample
                // and the resampler read it.
                FillResamplingParams(ref resamplingParams);

                // The previous point series is reused when it is a StripePointSeries, so its
                // buffers are kept between frames.
                var result = lastPointSeries as StripePointSeries ?? new StripePointSeries(0);

                if (ShouldResample(resamplingParams, resamplingMode))
                {
                    ResampleStripes(resamplingParams, result);
                    result.IsRawPoints = false;
                }
                else
                {
                    Temp_UnitResample(resamplingParams, result);
                    result.IsRawPoints = true;
                }

                result.OriginalXType = typeof(TX);
                result.OriginalYType = typeof(TY);
                // The X range spans from the first visible stripe's start to the last visible
                // stripe's end, so PointRange must hold valid indices here.
                result.XRange = new DoubleRange(xValuesList[resamplingParams.PointRange.Min].ToDouble(), x1ValuesList[resamplingParams.PointRange.Max].ToDouble());

                result.YRange = this.YRange.AsDoubleRange();

                // The state is saved after drawing so that the next call can compare against what
                // was just produced.
                ReadResamplingParams(resamplingParams);
                return result;
            }
        }

        private bool ShouldResample(ResamplingParams resamplingParams, ResamplingMode resamplingMode)
        {
            // Resampling runs only when the visible stripes outnumber the pixel columns by more
            // than two. For example, 1000 stripes on an 800 pixel viewport are resampled, while
            // 801 are drawn raw.
            return resamplingMode != ResamplingMode.None && resamplingParams.PointRange.Diff > (resamplingParams.ViewportWidth + 2);
        }

        private void ResampleStripes(ResamplingParams resamplingParams, StripePointSeries resampledSeries)
        {
            var startIndex = resamplingParams.PointRange.Min;
            var endIndex = resamplingParams.PointRange.Max;

            // Scale is data units per pixel column. For example, a visible range of 0..100 on 200
            // pixels gives 0.5.
            double scale = Math.Abs(resamplingParams.VisibleRange.Diff.ToDouble() / resamplingParams.ViewportWidth);

            double firstX = resamplingParams.VisibleRange.Min.ToDouble();

            double startPoint = this[startIndex].X.ToDouble();
            double endPoint = this[endIndex].X1.ToDouble();

            startPoint = Math.Max(startPoint, firstX);
            endPoint = Math.Min(endPoint, resamplingParams.VisibleRange.Max.ToDouble());

            // Columns are counted from the left edge of the visible range. For example, with scale
            // 0.5, visible min 0, and stripes clipped to 10..40, the first column is 20. The
            // sample size is ceil(40 / 0.5) - 20 = 60 columns.
            int intDifference = (int)Math.Abs((startPoint - firstX) / scale);
            int sampleSize = (int)Math.Ceiling(Math.Abs((endPoint - firstX) / scale)) - intDifference;

            // The buffer is only ever grown. Entries past sampleSize are marked as uncovered
            // columns.
            if (resampledSeries.Count < sampleSize)
                resampledSeries.Count = sampleSize;
            for (var xm = Math.Max(sampleSize, 0); xm < resampledSeries.Count; xm++)
            {
                resampledSeries.Indexes[xm] = -1;
                resampledSeries.XValues[xm] = double.NaN;
                resampledSeries.X1Values[xm] = double.NaN;
            }

            double offset = firstX + intDifference * scale;
            for (var xm = 0; xm < sampleSize; xm++)
            {
                double x0 = offset + xm * scale;
                double x1 = x0 + scale;
                double xMid = x0 + scale / 2.0;

                // Each column takes the stripe whose start is nearest the column centre. Only that
                // one stripe is tested for the column.
                var find = FindIndex(XMath.FromDouble(xMid), SciChart.Charting.Common.Extensions.SearchMode.Nearest);
                double stripeStart = xValuesList[find].ToDouble();
                double stripeEnd = x1ValuesList[find].ToDouble();

                // A column is assigned to the stripe when it contains the stripe's start or end,
                // or when its centre lies inside the stripe. A stripe narrower than a column
                // therefore still claims that column.
                if ((x0 <= stripeStart && x1 >= stripeStart) ||
                    (x0 <= stripeEnd && x1 >= stripeEnd) ||
                    (stripeStart <= xMid && stripeEnd >= xMid))
                {
                    resampledSeries.Indexes[xm] = find;
                    // Column edges are clipped to the visible stripe extent, so the first and last
                    // drawn pieces do not overhang.
                    resampledSeries.XValues[xm] = x0 < startPoint ? startPoint : x0;
                    resampledSeries.X1Values[xm] = x1 > endPoint ? endPoint : x1;
                }
                else
                {
                    // An index of -1 with NaN edges marks a column that no stripe covers.
                    resampledSeries.Indexes[xm] = -1;
                    resampledSeries.XValues[xm] = double.NaN;
                    resampledSeries.X1Values[xm] = double.NaN;
                }
            }
        }

        /// <summary>
        /// Hands the visible stripes on as they are, one point per stripe.
        /// </summary>
        private void Temp_UnitResample(ResamplingParams resamplingParams, StripePointSeries result)
        {
            var startIndex = resamplingParams.PointRange.Min;
            var count = resamplingParams.PointRange.Max - startIndex + 1;
            result.Count = count;
            for (var i = 0; i < count; i++)
            {
                result.Indexes[i] = startIndex + i;
                result.XValues[i] = xValuesList[startIndex + i].ToDouble();
                result.X1Values[i] = x1ValuesList[startIndex + i].ToDouble();
            }
        }

        /// <summary>
        /// The index of the stripe whose start X is at, or by <paramref name="searchMode"/> around,
        /// <paramref name="x"/>; -1 when there is none.
        /// </summary>
        public int FindIndex(IComparable x, SciChart.Charting.Common.Extensions.SearchMode searchMode = SciChart.Charting.Common.Extensions.SearchMode.Exact)
        {
            lock (SyncRoot)
            {
                return xValuesList.FindIndex(DataIsSortedAscending, x, searchMode);
            }
        }

        internal ISciList<TX> TEMP_XValues { get { return xValuesList; } }
        internal ISciList<TX> TEMP_X1Values { get { return x1ValuesList; } }
        internal ISciList<IPointMetadata> TEMP_Metadata { get { return metadataList; } }

        public void Clear(bool releaseMemory = false)
        {
            lock (SyncRoot)
            {
                // The count is taken before clearing, so the event can report how many items were
                // removed.
                int count = xValuesList.Count;

                if (xValuesList != null)
                    xValuesList.Clear();

                if (x1ValuesList != null)
                    x1ValuesList.Clear();

                if (metadataList != null)
                    metadataList.Clear();

                // Clearing also drops the default Y levels, so YRange afterwards follows the axis
                // or the 0..1 fallback.
                storedYValue = null;
                storedY1Value = null;


                // The cached resampling state refers to the old data, so it is reset to force a
                // full recompute next time.
                ResetResamplingState();

                if (releaseMemory)
                {
                    // With releaseMemory the lists are replaced rather than just emptied, which
                    // frees their storage. Metadata then becomes an empty list instead of null.
                    xValuesList = new ItemBuffer<TX>();
                    x1ValuesList = new ItemBuffer<TX>();
                    metadataList = new ItemBuffer<IPointMetadata>();
                }

                OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.Clear, 0, count);
            }
        }

        private bool BelongsToThisSeries(IRenderableSeries renderableSeries)
        {
            return renderableSeries.DataSeries == this;
        }

        internal class StripeYValues : IList
        {
            private readonly object syncLock = new object();

            public bool IsSynchronized { get { return false; } }

            public bool IsReadOnly { get { return true; } }

            public bool IsFixedSize { get { return true; } }

            public object SyncRoot { get { return syncLock; } }

            public IComparable MinValue { get; set; }
            public IComparable MaxValue { get; set; }

            public int Count { get; set; }

            public object this[int index]
            {
                get
                {
                    // Indexes at or above Count return null. Any lower index, including a negative
                    // one, returns MaxValue.
                    if (index >= Count)
                        return null;
                    return MaxValue;
                }
                set { throw new NotSupportedException(); }
            }

            public IEnumerator GetEnumerator() { throw new NotSupportedException(); }
            public void CopyTo(Array array, int index) { throw new NotSupportedException(); }
            public int Add(object value) { throw new NotSupportedException(); }
            public bool Contains(object value) { throw new NotSupportedException(); }
            public void Clear() { throw new NotSupportedException(); }
            public int IndexOf(object value) { throw new NotSupportedException(); }
            public void Insert(int index, object value) { throw new NotSupportedException(); }
            public void Remove(object value) { throw new NotSupportedException(); }
            public void RemoveAt(int index) { throw new NotSupportedException(); }
        }
    }
}
