using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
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
    /// A heatmap: a 2D array of Z values, indexed [y, x], whose cells have edges given by two
    /// mappings: cell x spans xCellRangeMapping(x) to xCellRangeMapping(x + 1), so the mappings
    /// are called for 0 to ArrayWidth and 0 to ArrayHeight, and must ascend. After changing the
    /// array in place, call <see cref="InvalidateParentSurface"/> so the series reads it again.
    /// </summary>
    public class NonUniformHeatmapDataSeries<TX, TY, TZ> : BindableObject, INonUniformHeatmapDataSeries
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private static readonly IMath<TZ> ZMath = GenericMathExt<TZ>.Math;

        private readonly object _syncRoot = new object();
        private readonly Func<int, TX> _xMapping;
        private readonly Func<int, TY> _yMapping;
        private EventHandler<DataSeriesChangedEventArgs> _dataSeriesChanged;
        private int _changeCount;
        private string _seriesName;
        private TZ[,] _zValues;
        private IPointMetadata[,] _metadata;
        private TX[] _xValues;
        private TY[] _yValues;
        private double[] _xEdges;
        private double[] _yEdges;
        private double[,] _zDoubles;
        private int _zDoublesChangeCount = -1;
        private IPointSeries _pointSeries;

        public NonUniformHeatmapDataSeries(TZ[,] zValues, Func<int, TX> xCellRangeMapping, Func<int, TY> yCellRangeMapping, IPointMetadata[,] metadata = null)
        {
            _xMapping = xCellRangeMapping;
            _yMapping = yCellRangeMapping;
            SetValues(zValues, metadata);
        }

        public event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged
        {
            add { _dataSeriesChanged += value; }
            remove { _dataSeriesChanged -= value; }
        }

        public ISciChartSurface ParentSurface { get; set; }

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

        public bool IsFifo
        {
            get { return false; }
        }

        public Type XType
        {
            get { return typeof(TX); }
        }

        public Type YType
        {
            get { return typeof(TY); }
        }

        public Type ZType
        {
            get { return typeof(TZ); }
        }

        /// <summary>
        /// The X edges of the cells, ArrayWidth + 1 of them.
        /// </summary>
        public IList XValues
        {
            get { return _xValues; }
        }

        /// <summary>
        /// The Y edges of the cells, ArrayHeight + 1 of them.
        /// </summary>
        public IList YValues
        {
            get { return _yValues; }
        }

        public IPointMetadata[,] Metadata
        {
            get { return _metadata; }
        }

        /// <summary>
        /// The metadata of the cells row by row, the index of cell [y, x] being y * ArrayWidth + x.
        /// </summary>
        IList<IPointMetadata> IDataSeries.Metadata
        {
            get { return _metadata?.Cast<IPointMetadata>().ToList(); }
        }

        public bool HasMetadata
        {
            get { return _metadata != null; }
        }

        public DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Heatmap; }
        }

        public int ArrayWidth
        {
            get { return _zValues.GetLength(1); }
        }

        public int ArrayHeight
        {
            get { return _zValues.GetLength(0); }
        }

        /// <summary>
        /// The number of cells.
        /// </summary>
        public int Count
        {
            get { return ArrayWidth * ArrayHeight; }
        }

        public bool HasValues
        {
            get { return Count > 0; }
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public int ChangeCount
        {
            get { return _changeCount; }
        }

        public IRange XRange
        {
            get { return GetXRange(false); }
        }

        public IRange YRange
        {
            get { return GetEdgeRange(_yEdges, _yValues, false); }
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
            get { return null; }
        }

        public bool IsSorted
        {
            get { return true; }
        }

        public bool AcceptsUnsortedData { get; set; }

        /// <summary>
        /// Not known for a heatmap: -1.
        /// </summary>
        public double MinXSpacing
        {
            get { return -1d; }
        }

        public bool DataIsSortedAscending
        {
            get { return true; }
        }

        public virtual bool DataIsEvenlySpaced
        {
            get { return false; }
        }

        public bool DataContainsNaN
        {
            get { return false; }
        }

        public bool DataContainsBoundaryValues
        {
            get { return false; }
        }

        /// <summary>
        /// The smallest and largest Z value, NaN values left out.
        /// </summary>
        public double ZMinDouble
        {
            get { return GetZValuesAsDoubles().Cast<double>().Where(z => !double.IsNaN(z)).DefaultIfEmpty(double.NaN).Min(); }
        }

        public double ZMaxDouble
        {
            get { return GetZValuesAsDoubles().Cast<double>().Where(z => !double.IsNaN(z)).DefaultIfEmpty(double.NaN).Max(); }
        }

        /// <summary>
        /// The mean cell width.
        /// </summary>
        public double CellWidth
        {
            get { return (_xEdges[ArrayWidth] - _xEdges[0]) / ArrayWidth; }
        }

        public double CellHeight
        {
            get { return (_yEdges[ArrayHeight] - _yEdges[0]) / ArrayHeight; }
        }

        /// <summary>
        /// The width of each cell.
        /// </summary>
        public double[] XOffsets
        {
            get { return Enumerable.Range(0, ArrayWidth).Select(GetXOffsetAt).ToArray(); }
        }

        public double[] YOffsets
        {
            get { return Enumerable.Range(0, ArrayHeight).Select(GetYOffsetAt).ToArray(); }
        }

        public bool IsSuspended
        {
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        public double GetXOffsetAt(int index)
        {
            return _xEdges[index + 1] - _xEdges[index];
        }

        public double GetYOffsetAt(int index)
        {
            return _yEdges[index + 1] - _yEdges[index];
        }

        /// <summary>
        /// The left edge of the cells in column xIndex; xIndex = ArrayWidth gives the right edge
        /// of the last column.
        /// </summary>
        public IComparable GetXValue(int xIndex)
        {
            return _xValues[xIndex];
        }

        public IComparable GetYValue(int yIndex)
        {
            return _yValues[yIndex];
        }

        public double GetXValueAsDouble(int xIndex)
        {
            return _xEdges[xIndex];
        }

        public double GetYValueAsDouble(int yIndex)
        {
            return _yEdges[yIndex];
        }

        public IComparable GetZValue(int yIndex, int xIndex)
        {
            return _zValues[yIndex, xIndex];
        }

        /// <summary>
        /// The Z values as doubles, [y, x]: the array itself when TZ is double, else a copy made
        /// again after each change.
        /// </summary>
        public double[,] GetZValuesAsDoubles()
        {
            lock (_syncRoot)
            {
                var doubles = _zValues as double[,];
                if (doubles != null)
                {
                    return doubles;
                }

                if (_zDoublesChangeCount != _changeCount)
                {
                    _zDoubles = new double[ArrayHeight, ArrayWidth];
                    for (var y = 0; y < ArrayHeight; y++)
                    {
                        for (var x = 0; x < ArrayWidth; x++)
                        {
                            _zDoubles[y, x] = ZMath.ToDouble(_zValues[y, x]);
                        }
                    }
                    _zDoublesChangeCount = _changeCount;
                }

                return _zDoubles;
            }
        }

        double[,] IArrayHeatmapDataSeries.GetGridValues()
        {
            return GetZValuesAsDoubles();
        }

        /// <summary>
        /// The column whose cells hold xValue, the nearest column when it lies outside them.
        /// </summary>
        public int GetXIndex(IComparable xValue)
        {
            return IndexOf(_xEdges, xValue.ToDouble());
        }

        public int GetYIndex(IComparable yValue)
        {
            return IndexOf(_yEdges, yValue.ToDouble());
        }

        /// <summary>
        /// The columns from the one holding the range's minimum to the one holding its maximum.
        /// </summary>
        public IndexRange GetXIndicesRange(IRange xRange)
        {
            return new IndexRange(GetXIndex(xRange.Min), GetXIndex(xRange.Max));
        }

        public IndexRange GetYIndicesRange(IRange yRange)
        {
            return new IndexRange(GetYIndex(yRange.Min), GetYIndex(yRange.Max));
        }

        public IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown, SearchMode upSearchMode = SearchMode.RoundUp)
        {
            return HasValues && visibleRange != null && visibleRange.IsDefined ? GetXIndicesRange(visibleRange) : new IndexRange(-1, -1);
        }

        public IRange GetXRange(bool getPositiveRange)
        {
            return GetEdgeRange(_xEdges, _xValues, getPositiveRange);
        }

        /// <summary>
        /// The Y extent of the cells: it is the same for any X window.
        /// </summary>
        public IRange GetWindowedYRange(IndexRange xIndexRange)
        {
            return YRange;
        }

        public IRange GetWindowedYRange(IRange xRange)
        {
            return YRange;
        }

        public IRange GetWindowedYRange(IRange xRange, bool getPositiveRange)
        {
            return GetEdgeRange(_yEdges, _yValues, getPositiveRange);
        }

        public IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            return GetEdgeRange(_yEdges, _yValues, getPositiveRange);
        }

        /// <summary>
        /// The cell holding (xValue, yValue): its left and bottom edges, its Z value and metadata;
        /// IsHit when the point lies within the cells.
        /// </summary>
        public HitTestInfo ToHitTestInfo(IComparable xValue, IComparable yValue)
        {
            if (!HasValues)
            {
                return HitTestInfo.Empty;
            }

            var x = xValue.ToDouble();
            var y = yValue.ToDouble();
            var isHit = x >= _xEdges[0] && x <= _xEdges[ArrayWidth] && y >= _yEdges[0] && y <= _yEdges[ArrayHeight];
            var hitTestInfo = ToHitTestInfo(GetYIndex(yValue) * ArrayWidth + GetXIndex(xValue));
            hitTestInfo.IsHit = isHit;
            hitTestInfo.IsWithinDataBounds = isHit;
            return hitTestInfo;
        }

        /// <summary>
        /// The cell of a flat index, y * ArrayWidth + x.
        /// </summary>
        public HitTestInfo ToHitTestInfo(int index)
        {
            if (index < 0 || index >= Count)
            {
                return HitTestInfo.Empty;
            }

            var x = index % ArrayWidth;
            var y = index / ArrayWidth;
            return new HitTestInfo
            {
                DataSeriesName = SeriesName,
                DataSeriesType = DataSeriesType,
                DataSeriesIndex = index,
                XValue = GetXValue(x),
                YValue = GetYValue(y),
                ZValue = GetZValue(y, x),
                Metadata = HasMetadata ? _metadata[y, x] : null,
                IsHit = true,
                IsWithinDataBounds = true,
            };
        }

        /// <summary>
        /// The flat index of the cell holding (x, y), -1 outside the cells.
        /// </summary>
        public int FindClosestPoint(IComparable x, IComparable y, double xyScaleRatio, double hitTestRadius)
        {
            var hitTestInfo = ToHitTestInfo(x, y);
            return hitTestInfo.IsHit ? hitTestInfo.DataSeriesIndex : -1;
        }

        public int FindClosestLine(IComparable x, IComparable y, double xyScaleRatio, double xRadius, LineDrawMode drawNanAs)
        {
            return FindClosestPoint(x, y, xyScaleRatio, xRadius);
        }

        /// <summary>
        /// The renderer reads only the ranges of a heatmap's point series; the drawing providers
        /// read the cells themselves.
        /// </summary>
        public IPointSeries ToPointSeries(ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointResamplerFactory factory, IPointSeries lastPointSeries)
        {
            return _pointSeries ?? (_pointSeries = new DataSeriesPointAdapter(this));
        }

        public void UpdateZValue(int xIndex, int yIndex, IComparable zValue)
        {
            lock (_syncRoot)
            {
                _zValues[yIndex, xIndex] = zValue is TZ ? (TZ)zValue : ZMath.FromDouble(zValue.ToDouble());
            }
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
        }

        /// <summary>
        /// Leaves no cells.
        /// </summary>
        public void Clear(bool releaseMemory = false)
        {
            SetValues(new TZ[0, 0], null);
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.Clear);
        }

        public void InvalidateParentSurface(RangeMode rangeMode, bool hasDataChanged = true)
        {
            if (hasDataChanged)
            {
                Interlocked.Increment(ref _changeCount);
            }

            ParentSurfaceUpdates.Invalidate(ParentSurface, rangeMode);
        }

        public IUpdateSuspender SuspendUpdates()
        {
            return ParentSurfaceUpdates.Suspend(this, ParentSurface);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.None);
            }
            ParentSurfaceUpdates.Release(suspender);
        }

        public void DecrementSuspend()
        {
        }

        private void SetValues(TZ[,] zValues, IPointMetadata[,] metadata)
        {
            lock (_syncRoot)
            {
                _zValues = zValues;
                _metadata = metadata;
                _xValues = Enumerable.Range(0, zValues.GetLength(1) + 1).Select(_xMapping).ToArray();
                _yValues = Enumerable.Range(0, zValues.GetLength(0) + 1).Select(_yMapping).ToArray();
                _xEdges = _xValues.Select(x => x.ToDouble()).ToArray();
                _yEdges = _yValues.Select(y => y.ToDouble()).ToArray();
            }
        }

        private void OnDataSeriesChanged(DataSeriesUpdate dataSeriesUpdate, DataSeriesAction dataSeriesAction)
        {
            Interlocked.Increment(ref _changeCount);
            if (IsSuspended)
            {
                return;
            }

            _dataSeriesChanged?.Invoke(this, new DataSeriesChangedEventArgs(dataSeriesUpdate, dataSeriesAction, 0, Count));
        }

        /// <summary>
        /// The cell whose edges hold value (the last edge belonging to the last cell), clamped to
        /// the first and last cell; -1 without cells.
        /// </summary>
        private static int IndexOf(double[] edges, double value)
        {
            var cellCount = edges.Length - 1;
            if (cellCount <= 0)
            {
                return -1;
            }

            var index = Array.BinarySearch(edges, value);
            if (index < 0)
            {
                index = ~index - 1;
            }

            return Math.Max(0, Math.Min(index, cellCount - 1));
        }

        /// <summary>
        /// From the first to the last edge; with getPositiveRange from the first edge above zero,
        /// undefined when there is none.
        /// </summary>
        private static IRange GetEdgeRange<T>(double[] edges, T[] values, bool getPositiveRange) where T : IComparable
        {
            var first = getPositiveRange ? Array.FindIndex(edges, edge => edge > 0) : 0;
            if (values.Length < 2 || first < 0)
            {
                return DoubleRange.UndefinedRange;
            }

            return RangeFactory.NewRange(values[first], values[values.Length - 1]);
        }
    }
}
