using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.GenericMath;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// The core of the DataSeries with one X column and one Y column: storage, ranges, windowed
    /// ranges, index search, change notification with suspension, and conversion to the resampled
    /// point series the renderer draws. Thread safe through <see cref="SyncRoot"/>.
    /// </summary>
    public abstract class DataSeries<TX, TY> : BindableObject, IDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        protected static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
        protected static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;

        private readonly object _syncRoot = new object();
        private EventHandler<DataSeriesChangedEventArgs> _dataSeriesChanged;
        private int _changeCount;
        private ISciChartSurface _parentSurface;
        private string _seriesName;
        private bool _acceptsUnsortedData;

        protected ISciList<TX> _xColumn;
        protected ISciList<TY> _yColumn;
        protected ISciList<IPointMetadata> _metadataColumn = new ItemBuffer<IPointMetadata>();

        /// <summary>
        /// The columns a series keeps beside X and Y (Y1, Z, open, high, low). A subclass fills
        /// them before it adds X and Y; they are cleared, and lose points, together with X and Y.
        /// </summary>
        private readonly List<IList> _extraColumns = new List<IList>();
        private Action<int, int> _removeFromExtraColumns;

        private IDataDistributionCalculator<TX, TY> _dataDistributionCalculator;

        protected DataSeries()
            : this(0)
        {
        }

        protected DataSeries(int capacity)
        {
            _xColumn = new ItemBuffer<TX>(capacity);
            _yColumn = new ItemBuffer<TY>(capacity);
            _dataDistributionCalculator = DistributionCalculatorFactory.CreateCalculator<TX, TY>(true);
        }

        public event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged
        {
            add { _dataSeriesChanged += value; }
            remove { _dataSeriesChanged -= value; }
        }

        public ISciChartSurface ParentSurface
        {
            get { return _parentSurface; }
            set { _parentSurface = value; }
        }

        public string SeriesName
        {
            get { return _seriesName; }
            set
            {
                _seriesName = value;
                OnPropertyChanged("SeriesName");
            }
        }

        public object Tag { get; set; }

        public Type XType
        {
            get { return typeof(TX); }
        }

        public Type YType
        {
            get { return typeof(TY); }
        }

        public IList<TX> XValues
        {
            get { return _xColumn; }
        }

        public IList<TY> YValues
        {
            get { return _yColumn; }
        }

        IList IDataSeries.XValues
        {
            get { return (IList)_xColumn; }
        }

        IList IDataSeries.YValues
        {
            get { return (IList)_yColumn; }
        }

        public IList<IPointMetadata> Metadata
        {
            get { return _metadataColumn; }
        }

        public bool HasMetadata
        {
            get { return _metadataColumn.HasValues; }
        }

        public abstract DataSeriesType DataSeriesType { get; }

        public int Count
        {
            get { return _xColumn.Count; }
        }

        /// <summary>
        /// The series keeps all its points: it is not first in, first out.
        /// </summary>
        public bool IsFifo
        {
            get { return false; }
        }

        public bool HasValues
        {
            get { return _xColumn.HasValues && _yColumn.HasValues; }
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public int ChangeCount
        {
            get { return _changeCount; }
        }

        public IDataDistributionCalculator<TX, TY> DataDistributionCalculator
        {
            get { return _dataDistributionCalculator; }
            set { _dataDistributionCalculator = value; }
        }

        public bool IsSorted
        {
            get { return _dataDistributionCalculator.DataIsSortedAscending; }
        }

        /// <summary>
        /// Unless this is set, appending or inserting X values out of ascending order throws.
        /// </summary>
        public bool AcceptsUnsortedData
        {
            get { return _acceptsUnsortedData; }
            set { _acceptsUnsortedData = value; }
        }

        public double MinXSpacing
        {
            get { return _dataDistributionCalculator.MinXSpacing; }
        }

        public bool DataIsSortedAscending
        {
            get { return _dataDistributionCalculator.DataIsSortedAscending; }
        }

        public bool DataIsEvenlySpaced
        {
            get { return _dataDistributionCalculator.DataIsEvenlySpaced; }
        }

        public bool DataContainsNaN
        {
            get { return _dataDistributionCalculator.DataContainsNaN; }
        }

        public bool DataContainsBoundaryValues
        {
            get { return _dataDistributionCalculator.DataContainsBoundaryValues; }
        }

        /// <summary>
        /// The X extent of the whole series: first to last value when sorted, else the smallest to
        /// the largest. An empty series gives an undefined range.
        /// </summary>
        public IRange XRange
        {
            get
            {
                lock (_syncRoot)
                {
                    if (Count == 0)
                    {
                        return DoubleRange.UndefinedRange;
                    }

                    TX min, max;
                    if (IsSorted)
                    {
                        min = _xColumn[0];
                        max = _xColumn[Count - 1];
                    }
                    else
                    {
                        _xColumn.GetMinMax(out min, out max);
                    }
                    return RangeFactory.NewRange(min, max);
                }
            }
        }

        public IRange YRange
        {
            get
            {
                lock (_syncRoot)
                {
                    return GetWindowedYRange(new IndexRange(0, Count - 1), false);
                }
            }
        }

        public IComparable XMin
        {
            get { return XRange.Min; }
        }

        public IComparable XMax
        {
            get { return XRange.Max; }
        }

        public IComparable YMin
        {
            get { return YRange.Min; }
        }

        public IComparable YMax
        {
            get { return YRange.Max; }
        }

        public IComparable LatestYValue
        {
            get
            {
                lock (_syncRoot)
                {
                    return Count == 0 ? null : (IComparable)_yColumn[Count - 1];
                }
            }
        }

        public bool IsSuspended
        {
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        /// <summary>
        /// While suspended, changes raise no <see cref="DataSeriesChanged"/>; one change is raised
        /// when the suspender is disposed. With a parent surface, its lock is held until then, so
        /// the surface does not draw half an update.
        /// </summary>
        public IUpdateSuspender SuspendUpdates()
        {
            return ParentSurfaceUpdates.Suspend(this, ParentSurface);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.None);
            }
            ParentSurfaceUpdates.Release(suspender);
        }

        public void DecrementSuspend()
        {
        }

        public IRange GetXRange(bool getPositiveRange)
        {
            var range = XRange;
            if (!getPositiveRange || !range.IsDefined)
            {
                return range;
            }

            lock (_syncRoot)
            {
                // The positive X range starts at the first value above zero, past any zeros the search lands on.
                var index = _xColumn.FindIndex(IsSorted, XMath.ZeroValue, SearchMode.RoundUp);
                while (index >= 0 && index < Count && _xColumn[index].CompareTo(XMath.ZeroValue) <= 0)
                {
                    index++;
                }
                if (index < 0 || index >= Count)
                {
                    return DoubleRange.UndefinedRange;
                }
                return RangeFactory.NewWithMinMax(range, _xColumn[index], range.Max);
            }
        }

        public IRange GetWindowedYRange(IndexRange xIndexRange)
        {
            return GetWindowedYRange(xIndexRange, false);
        }

        public IRange GetWindowedYRange(IRange xRange)
        {
            return GetWindowedYRange(xRange, false);
        }

        public IRange GetWindowedYRange(IRange xRange, bool getPositiveRange)
        {
            return GetWindowedYRange(GetIndicesRange(xRange), getPositiveRange);
        }

        /// <summary>
        /// The smallest and largest Y value between the two indices, both included. NaN values
        /// are skipped, and with <paramref name="getPositiveRange"/> so are values at or below
        /// zero. No value in the window gives an undefined range.
        /// </summary>
        public virtual IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            return GetWindowedRange(xIndexRange, getPositiveRange, _yColumn);
        }

        /// <summary>
        /// The range of the given columns between the two indices; see <see cref="ColumnRange.Of{T}"/>.
        /// </summary>
        protected IRange GetWindowedRange(IndexRange xIndexRange, bool getPositiveRange, params IList<TY>[] columns)
        {
            lock (_syncRoot)
            {
                return ColumnRange.Of(xIndexRange, getPositiveRange, Count, columns);
            }
        }

        /// <summary>
        /// The indices of the points at the edges of the visible X range; with the default search
        /// modes the points just outside it, so that lines crossing the edges are drawn. Unsorted
        /// data gives the whole series; no point in range gives (-1, -1).
        /// </summary>
        public IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown, SearchMode upSearchMode = SearchMode.RoundUp)
        {
            lock (_syncRoot)
            {
                var result = new IndexRange(-1, -1);
                if (Count == 0 || visibleRange == null || !visibleRange.IsDefined)
                {
                    return result;
                }

                if (!IsSorted)
                {
                    return new IndexRange(0, Count - 1);
                }

                var min = ToXType(visibleRange.Min);
                var max = ToXType(visibleRange.Max);
                if (_xColumn[Count - 1].CompareTo(min) < 0 || _xColumn[0].CompareTo(max) > 0)
                {
                    return result;
                }

                var first = _xColumn.FindIndex(true, min, downSearchMode);
                var last = _xColumn.FindIndex(true, max, upSearchMode);

                return new IndexRange(Math.Max(first, 0), Math.Min(last, Count - 1));
            }
        }

        /// <summary>
        /// Fills the resampling parameters from this series and has the factory's resampler for
        /// (TX, TY) write the points in the index range into <paramref name="lastPointSeries"/>, or
        /// into a new point series on the first pass.
        /// </summary>
        public IPointSeries ToPointSeries(ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointResamplerFactory factory, IPointSeries lastPointSeries)
        {
            lock (_syncRoot)
            {
                var pointSeries = lastPointSeries ?? NewPointSeries();
                pointSeries.OriginalXType = typeof(TX);
                pointSeries.OriginalYType = typeof(TY);

                resamplingParams.IsSortedData = DataIsSortedAscending;
                resamplingParams.IsEvenlySpacedData = DataIsEvenlySpaced;
                resamplingParams.ContainsNaN = DataContainsNaN;

                Resample(factory.GetPointResampler<TX, TY>(), resamplingParams, resamplingMode, pointSeries);
                return pointSeries;
            }
        }

        /// <summary>
        /// The point series the renderer of this kind of series reads.
        /// </summary>
        protected virtual IPointSeries NewPointSeries()
        {
            return new Point2DSeries(0);
        }

        protected virtual void Resample(IPointResampler<TX, TY> resampler, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
        {
            resampler.Execute(_xColumn, _yColumn, resamplingParams, resamplingMode, pointSeries);
        }

        /// <summary>
        /// The index of the point nearest to (x, y), Y distances being multiplied by
        /// <paramref name="xyScaleRatio"/> to count in X units; -1 when no point lies within
        /// <paramref name="hitTestRadius"/> (X units). Sorted data is searched only in the X window
        /// of the radius.
        /// </summary>
        public int FindClosestPoint(IComparable x, IComparable y, double xyScaleRatio, double hitTestRadius)
        {
            lock (_syncRoot)
            {
                if (Count == 0 || x == null || y == null)
                {
                    return -1;
                }

                var xValue = x.ToDouble();
                var yValue = y.ToDouble();
                int first = 0, last = Count - 1;
                if (IsSorted)
                {
                    var window = GetIndicesRange(new DoubleRange(xValue - hitTestRadius, xValue + hitTestRadius));
                    if (!window.IsDefined || window.Min < 0)
                    {
                        return -1;
                    }
                    first = window.Min;
                    last = window.Max;
                }

                int nearest = -1;
                var nearestDistance = double.MaxValue;
                for (int i = first; i <= last; i++)
                {
                    var dx = XMath.ToDouble(_xColumn[i]) - xValue;
                    var dy = (YMath.ToDouble(_yColumn[i]) - yValue) * xyScaleRatio;
                    var distance = Math.Sqrt(dx * dx + dy * dy);
                    if (!double.IsNaN(distance) && distance < nearestDistance)
                    {
                        nearest = i;
                        nearestDistance = distance;
                    }
                }

                return nearestDistance <= hitTestRadius ? nearest : -1;
            }
        }

        /// <summary>
        /// The index of the point that starts the line segment under x: the last point at or before
        /// x on sorted data, the nearest point otherwise. With <see cref="LineDrawMode.Gaps"/> a
        /// segment starting or ending at a NaN value is no line, so -1.
        /// </summary>
        public int FindClosestLine(IComparable x, IComparable y, double xyScaleRatio, double xRadius, LineDrawMode drawNanAs)
        {
            if (!IsSorted)
            {
                return FindClosestPoint(x, y, xyScaleRatio, xRadius);
            }

            lock (_syncRoot)
            {
                if (Count == 0 || x == null)
                {
                    return -1;
                }

                var xValue = x.ToDouble();
                var firstX = XMath.ToDouble(_xColumn[0]);
                var lastX = XMath.ToDouble(_xColumn[Count - 1]);
                if (xValue < firstX - xRadius || xValue > lastX + xRadius)
                {
                    return -1;
                }

                var index = xValue <= firstX ? 0 : _xColumn.FindIndex(true, ToXType(x), SearchMode.RoundDown);
                if (index < 0 || index >= Count)
                {
                    return -1;
                }

                if (drawNanAs == LineDrawMode.Gaps)
                {
                    var next = Math.Min(index + 1, Count - 1);
                    if (double.IsNaN(YMath.ToDouble(_yColumn[index])) || double.IsNaN(YMath.ToDouble(_yColumn[next])))
                    {
                        return -1;
                    }
                }

                return index;
            }
        }

        public virtual HitTestInfo ToHitTestInfo(int index)
        {
            lock (_syncRoot)
            {
                if (index < 0 || index >= Count)
                {
                    return HitTestInfo.Empty;
                }

                return new HitTestInfo
                {
                    DataSeriesName = SeriesName,
                    DataSeriesType = DataSeriesType,
                    DataSeriesIndex = index,
                    XValue = _xColumn[index],
                    YValue = _yColumn[index],
                    Metadata = HasMetadata ? _metadataColumn[index] : null,
                };
            }
        }

        public void InvalidateParentSurface(RangeMode rangeMode, bool hasDataChanged = true)
        {
            if (hasDataChanged)
            {
                Interlocked.Increment(ref _changeCount);
            }

            ParentSurfaceUpdates.Invalidate(ParentSurface, rangeMode);
        }

        public virtual void Clear(bool releaseMemory = false)
        {
            lock (_syncRoot)
            {
                _xColumn.Clear();
                _yColumn.Clear();
                _metadataColumn.Clear();
                _extraColumns.ForEach(column => column.Clear());
                _dataDistributionCalculator.Clear();
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.Clear);
        }

        public void Append(TX x, params TY[] yValues)
        {
            if (yValues.Length != 1)
            {
                throw new InvalidOperationException(string.Format("{0} takes one Y value per X value; {1} were given", GetType().Name, yValues.Length));
            }
            AppendPoint(x, yValues[0], null);
        }

        public void Append(IEnumerable<TX> x, params IEnumerable<TY>[] yValues)
        {
            if (yValues.Length != 1)
            {
                throw new InvalidOperationException(string.Format("{0} takes one Y column; {1} were given", GetType().Name, yValues.Length));
            }
            AppendRange(x, yValues[0], null);
        }

        public void RemoveAt(int index)
        {
            RemoveRange(index, 1);
        }

        public void RemoveRange(int startIndex, int count)
        {
            lock (_syncRoot)
            {
                _xColumn.RemoveRange(startIndex, count);
                _yColumn.RemoveRange(startIndex, count);
                if (HasMetadata)
                {
                    _metadataColumn.RemoveRange(startIndex, count);
                }
                _removeFromExtraColumns?.Invoke(startIndex, count);
                _dataDistributionCalculator.OnRemove(_xColumn, _yColumn, AcceptsUnsortedData);
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Remove, startIndex, count);
        }

        public abstract IDataSeries<TX, TY> Clone();

        public TY GetYMinAt(int index, TY existingYMin)
        {
            var y = _yColumn[index];
            return YMath.IsNaN(y) ? existingYMin : YMath.Min(existingYMin, y);
        }

        public TY GetYMaxAt(int index, TY existingYMax)
        {
            var y = _yColumn[index];
            return YMath.IsNaN(y) ? existingYMax : YMath.Max(existingYMax, y);
        }

        protected void AppendPoint(TX x, TY y, IPointMetadata metadata)
        {
            lock (_syncRoot)
            {
                _xColumn.Add(x);
                _yColumn.Add(y);
                AddMetadata(Count - 1, 1, new[] { metadata });
                _dataDistributionCalculator.OnAppend(_xColumn, _yColumn, 1, AcceptsUnsortedData);
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append, Count - 1, 1);
        }

        protected void AppendRange(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata)
        {
            int startIndex, count;
            lock (_syncRoot)
            {
                startIndex = Count;
                _xColumn.AddRange(x);
                _yColumn.AddRange(y);
                count = Count - startIndex;
                CheckColumnLengths();
                AddMetadata(startIndex, count, metadata == null ? null : metadata.ToArray());
                _dataDistributionCalculator.OnAppend(_xColumn, _yColumn, count, AcceptsUnsortedData);
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Append, startIndex, count);
        }

        protected void InsertPoint(int index, TX x, TY y, IPointMetadata metadata)
        {
            lock (_syncRoot)
            {
                _xColumn.Insert(index, x);
                _yColumn.Insert(index, y);
                AddMetadata(index, 1, new[] { metadata });
                _dataDistributionCalculator.OnInsert(_xColumn, _yColumn, index, 1, AcceptsUnsortedData);
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Insert, index, 1);
        }

        protected void InsertPoints(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata)
        {
            int count;
            lock (_syncRoot)
            {
                var oldCount = Count;
                _xColumn.InsertRange(startIndex, x);
                _yColumn.InsertRange(startIndex, y);
                count = Count - oldCount;
                CheckColumnLengths();
                AddMetadata(startIndex, count, metadata == null ? null : metadata.ToArray());
                _dataDistributionCalculator.OnInsert(_xColumn, _yColumn, startIndex, count, AcceptsUnsortedData);
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Insert, startIndex, count);
        }

        protected void UpdatePoint(int index, TY y, IPointMetadata metadata, bool updateMetadata)
        {
            lock (_syncRoot)
            {
                _yColumn[index] = y;
                if (updateMetadata && (metadata != null || HasMetadata))
                {
                    if (!HasMetadata)
                    {
                        _metadataColumn.AddRange(Enumerable.Repeat(default(IPointMetadata), Count));
                    }
                    _metadataColumn[index] = metadata;
                }
                _dataDistributionCalculator.OnUpdate(_yColumn, index, 1, AcceptsUnsortedData);
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update, index, 1);
        }

        /// <summary>
        /// Adds a column beside X and Y; see <see cref="_extraColumns"/>.
        /// </summary>
        protected ISciList<T> AddColumn<T>(int capacity)
        {
            var column = new ItemBuffer<T>(capacity);
            _extraColumns.Add(column);
            _removeFromExtraColumns += column.RemoveRange;
            return column;
        }

        /// <summary>
        /// Gives each resampled point the value of <paramref name="column"/> at its data point.
        /// </summary>
        protected static void CopyAtIndexes(IPointSeries pointSeries, IList<TY> column, Values<double> values)
        {
            values.Count = pointSeries.Count;
            for (int i = 0; i < pointSeries.Count; i++)
            {
                values[i] = YMath.ToDouble(column[pointSeries.Indexes[i]]);
            }
        }

        private void CheckColumnLengths()
        {
            if (_yColumn.Count != Count || _extraColumns.Any(column => column.Count != Count))
            {
                throw new InvalidOperationException("The X and Y collections must have the same length");
            }
        }

        /// <summary>
        /// Keeps the metadata column in step with the <paramref name="added"/> points added at
        /// <paramref name="index"/>.
        /// It is only filled once some point has metadata; the points before that get null.
        /// </summary>
        private void AddMetadata(int index, int added, IPointMetadata[] metadata)
        {
            if (!HasMetadata && (metadata == null || metadata.All(m => m == null)))
            {
                return;
            }
            if (!HasMetadata)
            {
                _metadataColumn.AddRange(Enumerable.Repeat(default(IPointMetadata), Count - added));
            }
            _metadataColumn.InsertRange(index, metadata ?? Enumerable.Repeat(default(IPointMetadata), added));
        }

        /// <summary>
        /// Increments <see cref="ChangeCount"/> and, unless updates are suspended, raises
        /// <see cref="DataSeriesChanged"/>.
        /// </summary>
        protected virtual void OnDataSeriesChanged(DataSeriesUpdate dataSeriesUpdate, DataSeriesAction dataSeriesAction, int startIndex = 0, int changedItemsCount = 0)
        {
            Interlocked.Increment(ref _changeCount);
            if (IsSuspended)
            {
                return;
            }

            OnPropertyChanged("ChangeCount");

            var handler = _dataSeriesChanged;
            if (handler != null)
            {
                handler(this, new DataSeriesChangedEventArgs(dataSeriesUpdate, dataSeriesAction, startIndex, changedItemsCount));
            }
        }

        private static TX ToXType(IComparable value)
        {
            if (value is TX)
            {
                return (TX)value;
            }
            return XMath.FromDouble(value.ToDouble());
        }
    }

    /// <summary>
    /// What a data series does with its parent surface: redraws or zooms it after a change, and
    /// holds its lock while updates are suspended, so the surface does not draw half an update.
    /// </summary>
    internal static class ParentSurfaceUpdates
    {
        internal static void Invalidate(ISciChartSurface surface, RangeMode rangeMode)
        {
            if (surface == null)
            {
                return;
            }

            switch (rangeMode)
            {
                case RangeMode.None:
                    surface.InvalidateElement();
                    break;
                case RangeMode.ZoomToFit:
                    surface.ZoomExtents();
                    break;
                case RangeMode.ZoomToFitY:
                    surface.ZoomExtentsY();
                    break;
            }
        }

        internal static IUpdateSuspender Suspend(ISuspendable series, ISciChartSurface surface)
        {
            if (surface != null)
            {
                Monitor.Enter(surface.SyncRoot);
                return new UpdateSuspender(series, surface.SyncRoot);
            }
            return new UpdateSuspender(series);
        }

        /// <summary>
        /// Releases the surface lock <see cref="Suspend"/> took, if it took one.
        /// </summary>
        internal static void Release(IUpdateSuspender suspender)
        {
            if (suspender.Tag != null)
            {
                Monitor.Exit(suspender.Tag);
            }
        }
    }

    /// <summary>
    /// The range of the values of data series columns over a window of indices.
    /// </summary>
    internal static class ColumnRange
    {
        /// <summary>
        /// The smallest and largest value of the given columns between the two indices, both
        /// included, skipping NaN values (and values at or below zero for a positive range). No
        /// value in the window gives an undefined range.
        /// </summary>
        public static IRange Of<T>(IndexRange xIndexRange, bool getPositiveRange, int count, params IList<T>[] columns)
        {
            var math = GenericMathExt<T>.Math;
            var min = double.MaxValue;
            var max = double.MinValue;
            if (xIndexRange != null && xIndexRange.IsDefined && count > 0)
            {
                var first = Math.Max(xIndexRange.Min, 0);
                var last = Math.Min(xIndexRange.Max, count - 1);
                foreach (var column in columns)
                {
                    for (int i = first; i <= last; i++)
                    {
                        var y = math.ToDouble(column[i]);
                        if (double.IsNaN(y) || (getPositiveRange && y <= 0))
                        {
                            continue;
                        }
                        min = Math.Min(min, y);
                        max = Math.Max(max, y);
                    }
                }
            }

            return min > max ? DoubleRange.UndefinedRange : new DoubleRange(min, max);
        }
    }
}
