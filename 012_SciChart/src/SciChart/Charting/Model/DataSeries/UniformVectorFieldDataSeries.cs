/*
 * Stores a grid of two-dimensional vectors on a uniform lattice and serves it as flat, row-major
 * sequences, where flat index k is x index k / XCount-of-columns… more precisely k = i * YCount +
 * j, with i along x and j along y. X and Y origin values are generated from start and step on
 * request, while the DX/DY lists are live views over the caller's arrays. X and Y ranges include
 * both the arrow origins and the arrow tips, and each is cached until InvalidateCachedRanges runs.
 * Magnitudes are either supplied through FieldDataDistributionArgs or computed lazily under
 * SyncRoot, and after an edit they are refreshed in full or only over the changed indices. Clear
 * drops the arrays and the magnitude caches, so Count falls to 0 and the range getters that still
 * compute return [0, 0].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Common.Extensions;
using SciChart.Core;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A data-series of two-dimensional vector data regularly spaced on the x- and y-axis, specified as a matrix of
    /// dX- and dY-values (direction and magnitude).
    /// </summary>
    /// <remarks>
    /// Sample (0, 0) is at (<see cref="XStart"/>, <see cref="YStart"/>). Sample (0, 1) is at (<see cref="XStart"/>, <see cref="YStart"/> + <see cref="YStep"/>)
    /// Sample (1, 0) is at (<see cref="XStart"/> + <see cref="XStep"/>, <see cref="YStart"/>). Sample (1, 1) is at (<see cref="XStart"/> + <see cref="XStep"/>, <see cref="YStart"/> + <see cref="YStep"/>)
    /// </remarks>
    public class UniformVectorFieldDataSeries : VectorFieldDataSeriesBase, IVectorFieldSource, IDataSeries, ISuspendable, IDataDistributionProvider
    {
        /// <summary>
        /// Length of the first array dimension, which is the number of x positions. Together with
        /// _countY it is fixed at construction.
        /// </summary>
        private readonly int _countX;
        /// <summary>
        /// Length of the second array dimension, which is the number of y positions. It is also the
        /// divisor that turns a flat index into a grid position.
        /// </summary>
        private readonly int _countY;

        /// <summary>
        /// Component grids indexed as [xIndex, yIndex]. They hold the caller's arrays by reference
        /// and are set to null by Clear.
        /// </summary>
        private double[,] _dXValues;
        private double[,] _dYValues;

        /// <summary>
        /// Flat list views over the grids, created on the first read of DXValues/DYValues and
        /// reused until Clear resets them.
        /// </summary>
        private FlatValueList _dxValuesInternal;
        private FlatValueList _dyValuesInternal;
        /// <summary>
        /// Metadata flattened in the same row-major order as the values. It is null when no
        /// metadata was given.
        /// </summary>
        private readonly ItemBuffer<IPointMetadata> _metadataCollection;

        /// <summary>
        /// Covers every flat index, 0 to XCount*YCount-1. For a 3×4 grid this is 0..11.
        /// </summary>
        private IndexRange _fullIndexRange;

        /// <summary>
        /// These hold the full x range and the full y range once computed or supplied.
        /// InvalidateCachedRanges resets both.
        /// </summary>
        private DoubleRange _cachedXRange;
        private DoubleRange _cachedYRange;
        /// <summary>
        /// One magnitude per flat index. It may be supplied precomputed, filled lazily or partly
        /// updated in place.
        /// </summary>
        private double[] _cachedMagnitudes;

        private readonly double _xStart;
        private readonly double _xStep;
        
        private readonly double _yStart;
        private readonly double _yStep;


        /// <summary>
        /// The first array dimension sets XCount and the second sets YCount. Both dx and dy must
        /// have the same shape, and metadata, when given, must match that shape too.
        /// </summary>
        public UniformVectorFieldDataSeries(double xStart, double xStep, double yStart, double yStep, double[,] dx, double[,] dy, IPointMetadata[,] metadata = null)
        {
            if (dy.GetLength(0) != dx.GetLength(0) || dy.GetLength(1) != dx.GetLength(1))
            {
                // The constructor rejects mismatched component grids before any state is assigned.
                throw new ArgumentException(string.Format(StringResources.GetString(229497), dx.GetLength(0), dx.GetLength(1), dy.GetLength(0), dy.GetLength(1)));
            }

            _xStart = xStart;
            _countX = dx.GetLength(0);
            _xStep = xStep;
            _countY = dx.GetLength(1);
            _yStart = yStart;
            _yStep = yStep;

            // With an empty grid this becomes 0..-1, so loops that run from Min to Max do nothing.
            _fullIndexRange = new IndexRange(0, _countX * _countY - 1);

            _dXValues = dx;
            _metadataCollection = CreateMetadataCollection(metadata, _countX, _countY);
            _dYValues = dy;
        }

        public UniformVectorFieldDataSeries(
            double xStart, double xStep, double yStart, double yStep, double[,] dx, double[,] dy, 
            IPointMetadata[,] metadata, FieldDataDistributionArgs args)
            : this(xStart, xStep, yStart, yStep, dx, dy, metadata)
        {
            // The args are stored before they are applied, so later invalidations can read their
            // change flags.
            _distributionArgs = args;
            if (args != null)
            {
                OnDistributionArgsApplied(args);
            }
        }

        /// <summary>
        /// Converts each polar pair to Cartesian components with dX = m·cos θ and dY = m·sin θ. For
        /// example, 90° with magnitude 2 gives dX ≈ 0 and dY = 2.
        /// </summary>
        public static UniformVectorFieldDataSeries FromPolar(double xStart, double xStep, double yStart, double yStep, double[,] angle, double[,] magnitude, VectorAngleUnit angleUnit,
            IPointMetadata[,] metadata = null)
        {
            int rowsCount = angle.GetLength(0), colsCount = angle.GetLength(1);
            if (magnitude.GetLength(0) != rowsCount || magnitude.GetLength(1) != colsCount)
            {
                // Angle and magnitude grids must have the same shape, because they are read cell
                // by cell.
                throw new ArgumentException(string.Format(StringResources.GetString(229828), rowsCount, colsCount, magnitude.GetLength(0), magnitude.GetLength(1)));
            }

            var dX = new double[rowsCount, colsCount];
            var dY = new double[rowsCount, colsCount];

            for (int i = 0; i < rowsCount; i++)
            {
                for (int j = 0; j < colsCount; j++)
                {
                    // Get angle in radians
                    var angleRad = angleUnit == VectorAngleUnit.Degrees
                        ? angle[i, j] * Math.PI / 180.0
                        : angle[i, j];

                    dX[i, j] = magnitude[i, j] * Math.Cos(angleRad);
                    dY[i, j] = magnitude[i, j] * Math.Sin(angleRad);
                }
            }

            return new UniformVectorFieldDataSeries(xStart, xStep, yStart, yStep, dX, dY, metadata);
        }

        /// <summary>
        /// This overload is the polar counterpart of the args constructor: it builds the series,
        /// then stores and applies the distribution args.
        /// </summary>
        public static UniformVectorFieldDataSeries FromPolar(double xStart, double xStep, double yStart, double yStep, double[,] angle, double[,] magnitude, VectorAngleUnit angleUnit,
            IPointMetadata[,] metadata, FieldDataDistributionArgs args)
        {
            var dataSeries = FromPolar(xStart, xStep, yStart, yStep, angle, magnitude, angleUnit, metadata);
            dataSeries._distributionArgs = args;

            if (args != null)
            {
                dataSeries.OnDistributionArgsApplied(args);
            }

            return dataSeries;
        }

        /// <summary>
        /// Flattens the metadata row-major so that it lines up with the flat values. With countY =
        /// 4, metadata[1, 2] lands at index 6.
        /// </summary>
        private static ItemBuffer<IPointMetadata> CreateMetadataCollection(
            IPointMetadata[,] metadata, 
            int countX,
            int countY)
        {
            if (metadata == null)
            {
                return null;
            }

            // A metadata grid with a different shape from the vector grid throws an exception
            // instead of being truncated.
            if (metadata.GetLength(0) != countX || metadata.GetLength(1) != countY)
            {
                throw new ArgumentException(string.Format(
                    StringResources.GetString(229663), metadata.GetLength(0), metadata.GetLength(1), countX,
                    countY));
            }

            IPointMetadata[] items = new IPointMetadata[countX * countY];
            for (int i = 0; i < countX; i++)
            {
                for (int j = 0; j < countY; j++)
                {
                    items[i * countY + j] = metadata[i, j];
                }
            }

            return new ItemBuffer<IPointMetadata>(items);
        }

        public double XStart { get { return _xStart; } }

        public double XStep { get { return _xStep; } }

        public int XCount { get { return _countX; } }

        public double YStart { get { return _yStart; } }

        public double YStep { get { return _yStep; } }

        public int YCount { get { return _countY; } }

        double[,] IVectorFieldSource.GetDxSource()
        {
            return _dXValues;
        }

        double[,] IVectorFieldSource.GetDySource()
        {
            return _dYValues;
        }

        /// <summary>
        /// Only the non-null parts of the args overwrite the caches. The supplied ranges and
        /// magnitudes are taken as given and are not compared with the grids.
        /// </summary>
        protected override void OnDistributionArgsApplied(FieldDataDistributionArgs args)
        {
            if (args.XRange != null)
            {
                _cachedXRange = args.XRange;
            }

            if (args.YRange != null)
            {
                _cachedYRange = args.YRange;
            }

            if (args.PrecomputedMagnitudes != null)
            {
                _cachedMagnitudes = args.PrecomputedMagnitudes;
            }

            if (args.MagnitudeRange != null)
            {
                _magnitudeRange = args.MagnitudeRange;
            }
        }

        /// <summary>
        /// The count is 0 after Clear, because Clear nulls _dXValues.
        /// </summary>
        public override int Count => _dXValues == null ? 0 : _countX * _countY;

        /// <summary>
        /// This is false both when no metadata was supplied and when Clear has emptied the buffer.
        /// </summary>
        public override bool HasMetadata => !(_metadataCollection is null) && _metadataCollection.Count > 0;

        public override IList<IPointMetadata> Metadata => (IList<IPointMetadata>)_metadataCollection ?? Array.Empty<IPointMetadata>();

        /// <summary>
        /// These lists are rebuilt on each access, because every call allocates a new generated
        /// array.
        /// </summary>
        protected override IList<double> XValuesCore => GetFlatXValuesCore() ?? Array.Empty<double>();

        protected override IList<double> YValuesCore => GetFlatYValuesCore() ?? Array.Empty<double>();

        /// <summary>
        /// Returns a read-write view, so assigning through it changes the caller's dx array in
        /// place. Caches are not invalidated by such writes.
        /// </summary>
        public override IList<double> DXValues
        {
            get
            {
                if (_dXValues == null)
                {
                    return Array.Empty<double>();
                }

                // The view is created once and reused. Its divisor is YCount, so flat index k maps
                // to [k / YCount, k % YCount].
                return _dxValuesInternal ??= new FlatValueList(_dXValues, _countY);
            }
        }

        public override IList<double> DYValues
        {
            get
            {
                if (_dYValues == null)
                {
                    return Array.Empty<double>();
                }

                return _dyValuesInternal ??= new FlatValueList(_dYValues, _countY);
            }
        }

        protected override IndexRange FullIndexRange
        {
            get { return _fullIndexRange; }
        }

        /// <summary>
        /// Spacing is uniform by construction, so the x step serves as the minimum spacing.
        /// </summary>
        public override bool DataIsEvenlySpaced => true;

        public override double MinXSpacing => XStep;

        /// <summary>
        /// The x value depends only on i, so each run of YCount entries repeats one value. With
        /// XStart 10, XStep 0.5 and YCount 3, indices 6, 7 and 8 all hold 11.
        /// </summary>
        protected override double[] GetFlatXValuesCore()
        {
            if (_dXValues == null)
            {
                return null;
            }
            
            double[] values = new double[_countX * _countY];
            for (int i = 0; i < _countX; i++)
            {
                double xValue = XStart + i * XStep;
                for (int j = 0; j < _countY; j++)
                {
                    values[i * _countY + j] = xValue;
                }
            }

            return values;
        }

        /// <summary>
        /// The y value depends only on j, so each block of YCount entries repeats the sequence
        /// YStart, YStart+YStep and so on.
        /// </summary>
        protected override double[] GetFlatYValuesCore()
        {
            if (_dYValues == null)
            {
                return null;
            }
            
            double[] values = new double[_countX * _countY];
            for (int i = 0; i < _countX; i++)
            {
                for (int j = 0; j < _countY; j++)
                {
                    values[i * _countY + j] = YStart + j * YStep;
                }
            }

            return values;
        }

        /// <summary>
        /// Unlike DXValues, this method returns a detached copy of the grid in flat row-major
        /// order.
        /// </summary>
        protected override double[] GetFlatDXValuesCore()
        {
            if (_dXValues == null)
            {
                return null;
            }
            
            double[] values = new double[_countX * _countY];
            for (int i = 0; i < _countX; i++)
            {
                for (int j = 0; j < _countY; j++)
                {
                    values[i * _countY + j] = _dXValues[i, j];
                }
            }

            return values;
        }

        protected override double[] GetFlatDYValuesCore()
        {
            if (_dYValues == null)
            {
                return null;
            }
            
            double[] values = new double[_countX * _countY];
            for (int i = 0; i < _countX; i++)
            {
                for (int j = 0; j < _countY; j++)
                {
                    values[i * _countY + j] = _dYValues[i, j];
                }
            }

            return values;
        }

        /// <summary>
        /// The first read is made without a lock, so an existing cache is returned at once. The
        /// check is repeated inside SyncRoot so that only one thread computes the magnitudes.
        /// </summary>
        protected override double[] GetCachedMagnitudesCore()
        {
            if (_cachedMagnitudes != null)
            {
                return _cachedMagnitudes;
            }

            if (_dXValues == null)
            {
                return null;
            }

            lock (SyncRoot)
            {
                if (_cachedMagnitudes != null)
                {
                    return _cachedMagnitudes;
                }
                
                // Computing over the full index span also sets _magnitudeRange.
                UpdateMagnitudes(0, _countX * _countY - 1);
            }

            return _cachedMagnitudes;
        }

        /// <summary>
        /// Computes Euclidean magnitudes for the inclusive flat span startIndex..endIndex. For
        /// example, dX = 3 and dY = 4 give 5.
        /// </summary>
        private void UpdateMagnitudes(int startIndex, int endIndex)
        {
            // An existing array is reused, so a partial update keeps the magnitudes outside the
            // span.
            var magnitudes = _cachedMagnitudes;
            if (magnitudes == null)
            {
                magnitudes = new double[_countX * _countY];
            }

            double minMagnitude = double.PositiveInfinity, maxMagnitude = double.NegativeInfinity;

            for (int index = startIndex; index <= endIndex; index++)
            {
                // This splits the flat index by YCount. With YCount 4, index 9 is grid cell [2,
                // 1].
                var rowIndex = index / _countY;
                var colIndex = index % _countY;

                var dX = _dXValues[rowIndex, colIndex];
                var dY = _dYValues[rowIndex, colIndex];

                var magnitude = Math.Sqrt(dX * dX + dY * dY);
                magnitudes[index] = magnitude;

                if (magnitude < minMagnitude)
                {
                    minMagnitude = magnitude;
                }

                if (magnitude > maxMagnitude)
                {
                    maxMagnitude = magnitude;
                }
            }

            // The volatile write publishes the filled array, so the unlocked read in
            // GetCachedMagnitudesCore sees complete contents.
            System.Threading.Volatile.Write(ref _cachedMagnitudes, magnitudes);

            // The min and max cover only the updated span, so a range is kept only when that span
            // is the whole grid. A partial update leaves _magnitudeRange null.
            _magnitudeRange = startIndex == 0 && endIndex == _countX * _countY - 1
                ? new DoubleRange(minMagnitude, maxMagnitude)
                : null;
        }

        /// <summary>
        /// The x and y ranges are always dropped. Magnitudes are patched in place only when the
        /// args report a partial change and a cache already exists; otherwise they are discarded.
        /// </summary>
        protected override void InvalidateCachedRanges()
        {
            var distributionArgs = _distributionArgs;
            _cachedXRange = null;
            _cachedYRange = null;

            if (distributionArgs != null)
            {
                if (distributionArgs.IsFullReplace || distributionArgs.ChangedIndexRange == null || _cachedMagnitudes == null)
                {
                    _cachedMagnitudes = null;
                    _magnitudeRange = null;
                }
                else
                {
                    var changedIndexRange = distributionArgs.ChangedIndexRange;
                    // The changed range is clamped to the cache bounds, so an out-of-range report
                    // updates only the valid indices.
                    UpdateMagnitudes(Math.Max(changedIndexRange.Min, 0), Math.Min(changedIndexRange.Max, _cachedMagnitudes.Length - 1));
                }
            }
            else
            {
                _cachedMagnitudes = null;
                _magnitudeRange = null;
            }
            
            // The change flags are reset after use, so the next invalidation starts with no
            // pending change.
            if (distributionArgs != null)
            {
                distributionArgs.ChangedIndexRange = null;
                distributionArgs.IsFullReplace = false;
            }
        }

        /// <summary>
        /// The visible range is ignored here. Every point is always reported as in view, because
        /// each grid cell's arrow can extend beyond its origin.
        /// </summary>
        public override IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown,
            SearchMode upSearchMode = SearchMode.RoundUp)
        {
            return _fullIndexRange;
        }

        /// <summary>
        /// The range covers both the origin x of each column and every tip at origin + dx. With
        /// XStart 0, XStep 1 and dx values -0.5 at i=0 and 3 at i=1, the range is -0.5..4.
        /// </summary>
        public override IRange GetXRange(bool getPositiveRange)
        {
            lock (SyncRoot)
            {
                // A cached or supplied range is returned without checking the grid.
                if (_cachedXRange != null)
                {
                    return _cachedXRange;
                }

                // There are no values - return [0, 0]
                if (_dXValues == null)
                {
                    return new DoubleRange(0d, 0d);
                }

                var dataMin = double.PositiveInfinity;
                var dataMax = double.NegativeInfinity;

                for (int i = 0; i < _countX; ++i)
                {
                    var xOrigin = _xStart + i * _xStep;

                    if (xOrigin < dataMin)
                    {
                        dataMin = xOrigin;
                    }
                    
                    if (xOrigin > dataMax)
                    {
                        dataMax = xOrigin;
                    }

                    for (int j = 0; j < _countY; ++j)
                    {
                        var newMax = xOrigin + _dXValues[i, j];

                        if (newMax < dataMin)
                        {
                            dataMin = newMax;
                        }

                        if (newMax > dataMax)
                        {
                            dataMax = newMax;
                        }
                    }
                }

                _cachedXRange = new DoubleRange(dataMin, dataMax);
            }

            return _cachedXRange;
        }

        /// <summary>
        /// Only a request for the full index range reads or fills the cache. Narrower windows are
        /// recomputed point by point on each call.
        /// </summary>
        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            lock (SyncRoot)
            {
                if (xIndexRange.Equals(_fullIndexRange) && _cachedYRange != null)
                {
                    return _cachedYRange;
                }

                // There are no values - return [0, 0]
                if (_dYValues == null)
                {
                    return new DoubleRange(0d, 0d);
                }

                var dataMin = double.PositiveInfinity;
                var dataMax = double.NegativeInfinity;

                if (xIndexRange.Equals(_fullIndexRange))
                {
                    // For each y origin, the loop also takes every tip at yOrigin + dY. This makes
                    // the y range symmetric with GetXRange.
                    for (int j = 0; j < _countY; ++j)
                    {
                        var yOrigin = YStart + j * YStep;

                        if (yOrigin < dataMin)
                        {
                            dataMin = yOrigin;
                        }

                        if (yOrigin > dataMax)
                        {
                            dataMax = yOrigin;
                        }

                        for (int i = 0; i < _countX; ++i)
                        {
                            var newMax = yOrigin + _dYValues[i, j];

                            if (newMax < dataMin)
                            {
                                dataMin = newMax;
                            }

                            if (newMax > dataMax)
                            {
                                dataMax = newMax;
                            }
                        }
                    }

                    _cachedYRange = new DoubleRange(dataMin, dataMax);
                    return _cachedYRange;
                }
                
                var yMin = double.PositiveInfinity;
                var yMax = double.NegativeInfinity;
                
                // The window is clamped to 0..Count-1, so indices outside it are never passed to
                // GetYMinAt or GetYMaxAt.
                var startIndex = Math.Max(xIndexRange.Min, 0);
                var endIndex = Math.Min(xIndexRange.Max, Count - 1);

                for (int index = startIndex; index <= endIndex; index++)
                {
                    yMin = GetYMinAt(index, yMin);
                    yMax = GetYMaxAt(index, yMax);
                }

                return new DoubleRange(yMin, yMax);
            }
        }

        /// <summary>
        /// The result is the smaller of this point's origin y, its tip y and the running minimum.
        /// Passing +∞ at the start lets the first point set the value.
        /// </summary>
        public override double GetYMinAt(int index, double existingYMin)
        {
            // Index must be in 0..Count - 1; after Clear, Count is 0.
            var colIndex = index % _countY;

            var yOrigin = YStart + colIndex * YStep;
            var yMax = yOrigin + _dYValues[index / _countY, colIndex];

            return Math.Min(Math.Min(yOrigin, yMax), existingYMin);
        }

        /// <summary>
        /// This works like GetYMinAt: it takes the larger of origin y, tip y and the running
        /// maximum.
        /// </summary>
        public override double GetYMaxAt(int index, double existingYMax)
        {
            var colIndex = index % _countY;

            var yOrigin = YStart + colIndex * YStep;
            var yMax = yOrigin + _dYValues[index / _countY, colIndex];

            return Math.Max(Math.Max(yOrigin, yMax), existingYMax);
        }

        /// <summary>
        /// All changes are made under SyncRoot, so readers that lock see either the full data or
        /// the cleared state. Afterwards DXValues and DYValues return empty arrays.
        /// </summary>
        public override void Clear(bool releaseMemory = false)
        {
            lock (SyncRoot)
            {
                if (_metadataCollection != null)
                {
                    _metadataCollection.Clear();
                }

                _dXValues = null;
                _dYValues = null;
                _cachedMagnitudes = null;
                _magnitudeRange = null;
                _dxValuesInternal = null;
                _dyValuesInternal = null;

                // Listeners are notified while the lock is still held, after every field has been
                // reset.
                OnDataSeriesChanged(DataSeriesUpdate.DataSeriesCleared);
            }
        }

        /// <summary>
        /// A read-write list over a 2D grid that maps flat index k to [k / n, k % n]. Only the
        /// indexer and Count are usable, and every other member throws NotSupportedException.
        /// </summary>
        private sealed class FlatValueList : IList<double>
        {
            private readonly double[,] _grid2DArray;
            private readonly int _count;

            /// <summary>
            /// The second argument must be the length of the grid's second dimension, because it is
            /// used as the divisor for every index.
            /// </summary>
            internal FlatValueList(double[,] gridArray, int rowsCount)
            {
                _grid2DArray = gridArray;
                _count = rowsCount;
            }

            #region Member Access

            public double this[int index]
            {
                get
                {
                    // With n = 3, index 7 maps to [2, 1]. Indices outside the grid fail on the
                    // array access.
                    var rowIndex = index / _count;
                    var colIndex = index % _count;
                    
                    return _grid2DArray[rowIndex, colIndex];
                }

                set {
                    var rowIndex = index / _count;
                    var colIndex = index % _count;
                    
                    _grid2DArray[rowIndex, colIndex] = value;
                }
            }

            /// <summary>
            /// This is the total number of cells (the array's Length), not the value passed to the
            /// constructor.
            /// </summary>
            public int Count => _grid2DArray.Length;
            bool ICollection<double>.IsReadOnly => false;
            int IList<double>.IndexOf(double item) => throw new NotSupportedException();
            void IList<double>.Insert(int index, double item) => throw new NotSupportedException();
            void IList<double>.RemoveAt(int index) => throw new NotSupportedException();
            void ICollection<double>.Add(double item) => throw new NotSupportedException();
            void ICollection<double>.Clear() => throw new NotSupportedException();
            bool ICollection<double>.Contains(double item) => throw new NotSupportedException();
            void ICollection<double>.CopyTo(double[] array, int arrayIndex) => throw new NotSupportedException();
            bool ICollection<double>.Remove(double item) => throw new NotSupportedException();
            /// <summary>
            /// Enumeration is unsupported, so callers must loop by index up to Count.
            /// </summary>
            IEnumerator<double> IEnumerable<double>.GetEnumerator() => throw new NotSupportedException();
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => throw new NotSupportedException();

            #endregion
        }
    }
}
