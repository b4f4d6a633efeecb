/*
 * Holds a vector field: point i is an arrow that starts at (x[i], y[i]) and has components (dx[i],
 * dy[i]), with optional per-point metadata. The constructors wrap the caller's arrays, and
 * FromPolar first turns angle and magnitude pairs into components. The x range, the full y range,
 * the per-point magnitudes and the magnitude range are computed lazily under SyncRoot and cached.
 * Distribution args can preset these caches, and they tell InvalidateCachedRanges whether to
 * recompute only a changed slice of magnitudes or to drop every cache.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Common.Extensions;
using SciChart.Core.Framework;
using SciChart.Data;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    public partial class NonUniformVectorFieldDataSeries : VectorFieldDataSeriesBase, IFlatVectorFieldData, IDataSeries, ISuspendable, IDataDistributionProvider
    {
        /// <summary>
        /// The four buffers are parallel, so one index picks the same point in each; the
        /// constructor makes their lengths equal.
        /// </summary>
        private readonly ItemBuffer<double> _xValues;
        private readonly ItemBuffer<double> _yValues;
        private readonly ItemBuffer<double> _dXValues;
        private readonly ItemBuffer<double> _dYValues;
        /// <summary>
        /// Null when no metadata was given; HasMetadata and Metadata both handle that case.
        /// </summary>
        private readonly ItemBuffer<IPointMetadata> _pointMetadatas;
        /// <summary>
        /// Fixed at construction as 0..Count-1, so empty arrays give (0, -1).
        /// </summary>
        private readonly IndexRange _fullIndexRange;
        /// <summary>
        /// Null means that the range must be rescanned on the next request.
        /// </summary>
        private DoubleRange _xRange;
        private DoubleRange _yRange;
        /// <summary>
        /// Holds sqrt(dx² + dy²) per point, or null until it is computed or supplied by
        /// distribution args.
        /// </summary>
        private double[] _magnitudes;

        /// <summary>
        /// The series holds the given arrays, not copies; they must all be as long as x.
        /// </summary>
        public NonUniformVectorFieldDataSeries(double[] x, double[] y, double[] dx, double[] dy, IList<IPointMetadata> metadata = null)
        {
            // Only y, dx and dy are checked against x; the length of the metadata list is not
            // checked.
            if (y.Length != x.Length || dx.Length != x.Length || dy.Length != x.Length)
            {
                throw new ArgumentException(
                    $"{nameof(x)}, {nameof(y)}, {nameof(dx)} and {nameof(dy)} arrays must have the same lengths. x: {x.Length}, y: {y.Length}, dx: {dx.Length}, dy: {dy.Length}.");
            }

            _xValues = new ItemBuffer<double>(x);
            _yValues = new ItemBuffer<double>(y);
            _dXValues = new ItemBuffer<double>(dx);
            _dYValues = new ItemBuffer<double>(dy);
            _pointMetadatas = metadata == null ? null : new ItemBuffer<IPointMetadata>(metadata);
            _fullIndexRange = new IndexRange(0, x.Length - 1);
        }

        /// <summary>
        /// Presets the caches from args, so the first range or magnitude request can skip scanning
        /// the data.
        /// </summary>
        public NonUniformVectorFieldDataSeries(double[] x, double[] y, double[] dx, double[] dy, IList<IPointMetadata> metadata, FieldDataDistributionArgs args)
            : this(x, y, dx, dy, metadata)
        {
            _distributionArgs = args;
            if (args != null)
            {
                OnDistributionArgsApplied(args);
            }
        }

        /// <summary>
        /// Angles are measured from the positive x axis; for example, 90 degrees with magnitude 2
        /// gives π/2 radians, dx = 2·cos(π/2) ≈ 1.2e-16 and dy = 2.
        /// </summary>
        public static NonUniformVectorFieldDataSeries FromPolar(double[] x, double[] y, IList<double> angle, IList<double> magnitude, VectorAngleUnit angleUnit, IList<IPointMetadata> metadata = null)
        {
            if (x.Length != y.Length || angle.Count != x.Length || magnitude.Count != x.Length)
            {
                throw new ArgumentException(
                    $"{nameof(x)}, {nameof(y)}, {nameof(angle)} and {nameof(magnitude)} arrays must have the same lengths. x: {x.Length}, y: {y.Length}, angle: {angle.Count}, magnitude: {magnitude.Count}.");
            }

            double[] dx = new double[angle.Count];
            double[] dy = new double[angle.Count];

            for (var i = 0; i < angle.Count; i++)
            {
                // Only Degrees is converted; any other unit value is taken as radians.
                var angleRad = angleUnit == VectorAngleUnit.Degrees ? angle[i] * Math.PI / 180d : angle[i];
                dx[i] = magnitude[i] * Math.Cos(angleRad);
                dy[i] = magnitude[i] * Math.Sin(angleRad);
            }

            return new NonUniformVectorFieldDataSeries(x, y, dx, dy, metadata);
        }

        /// <summary>
        /// Applies args after the series is built, in the same way as the constructor that takes
        /// args.
        /// </summary>
        public static NonUniformVectorFieldDataSeries FromPolar(double[] x, double[] y, IList<double> angle, IList<double> magnitude, VectorAngleUnit angleUnit, IList<IPointMetadata> metadata, FieldDataDistributionArgs args)
        {
            var result = FromPolar(x, y, angle, magnitude, angleUnit, metadata);
            result._distributionArgs = args;
            if (args != null)
            {
                result.OnDistributionArgsApplied(args);
            }
            return result;
        }

        /// <summary>
        /// Only non-null members overwrite a cache. A precomputed magnitudes array is used as
        /// given, and its length is not checked against Count.
        /// </summary>
        protected override void OnDistributionArgsApplied(FieldDataDistributionArgs args)
        {
            if (args.XRange != null) _xRange = args.XRange;
            if (args.YRange != null) _yRange = args.YRange;
            if (args.PrecomputedMagnitudes != null) _magnitudes = args.PrecomputedMagnitudes;
            if (args.MagnitudeRange != null) _magnitudeRange = args.MagnitudeRange;
        }

        public override int Count => _xValues.Count;

        /// <summary>
        /// An empty metadata list counts as having no metadata.
        /// </summary>
        public override bool HasMetadata => _pointMetadatas != null && _pointMetadatas.Count > 0;

        /// <summary>
        /// Never returns null; the cast gives both operands of ?? the same type.
        /// </summary>
        public override IList<IPointMetadata> Metadata => (IList<IPointMetadata>)_pointMetadatas ?? Array.Empty<IPointMetadata>();

        protected override IList<double> XValuesCore => _xValues;

        protected override IList<double> YValuesCore => _yValues;

        public override IList<double> DXValues => _dXValues;

        public override IList<double> DYValues => _dYValues;

        protected override IndexRange FullIndexRange => _fullIndexRange;

        protected override double[] GetFlatXValuesCore() => _xValues.ItemsArray;

        protected override double[] GetFlatYValuesCore() => _yValues.ItemsArray;

        protected override double[] GetFlatDXValuesCore() => _dXValues.ItemsArray;

        protected override double[] GetFlatDYValuesCore() => _dYValues.ItemsArray;

        /// <summary>
        /// These return the backing arrays themselves, so writes show up in the series at once, but
        /// the cached ranges and magnitudes keep their old values until InvalidateCachedRanges
        /// runs.
        /// </summary>
        double[] IFlatVectorFieldData.GetFlatXValuesArrayForEditing() => GetFlatXValuesCore();

        double[] IFlatVectorFieldData.GetFlatYValuesArrayForEditing() => GetFlatYValuesCore();

        double[] IFlatVectorFieldData.GetFlatDXValuesArrayForEditing() => GetFlatDXValuesCore();
        
        double[] IFlatVectorFieldData.GetFlatDYValuesArrayForEditing() => GetFlatDYValuesCore();

        double[] IFlatVectorFieldData.GetCachedMagnitudesArrayForEditing() => GetCachedMagnitudesCore();

        /// <summary>
        /// Double-checked locking: the first read skips the lock, and the second check inside the
        /// lock keeps two threads from both computing; the array is published with a volatile write
        /// after it is filled.
        /// </summary>
        protected override double[] GetCachedMagnitudesCore()
        {
            if (_magnitudes != null)
            {
                return _magnitudes;
            }

            lock (SyncRoot)
            {
                if (_magnitudes != null)
                {
                    return _magnitudes;
                }

                // A full recalculation also sets _magnitudeRange.
                RecalculateMagnitudesAndMagnitudeRange(0, _xValues.Count - 1);

                return _magnitudes;
            }
        }

        /// <summary>
        /// The x and y ranges are always dropped. Magnitudes are updated in place only for a
        /// partial change when a cached array exists; otherwise they are dropped and rebuilt
        /// lazily.
        /// </summary>
        protected override void InvalidateCachedRanges()
        {
            _xRange = null;
            _yRange = null;

            var args = _distributionArgs;

            // When args is null, args?.IsFullReplace is null rather than false, so this falls into
            // the branch that drops everything; the pattern also requires ChangedIndexRange to be
            // non-null.
            if (args?.IsFullReplace == false && args.ChangedIndexRange is IndexRange changedIndexRange)
            {
                if (_magnitudes != null)
                {
                    // Clamps to valid indices; for example, a change of 5..20 with 10 cached
                    // magnitudes recomputes 5..9. Unless the slice covers every point,
                    // _magnitudeRange ends up null.
                    RecalculateMagnitudesAndMagnitudeRange(
                        Math.Max(changedIndexRange.Min, 0),
                        Math.Min(changedIndexRange.Max, _magnitudes.Length - 1));
                }
            }
            else
            {
                _magnitudes = null;
                _magnitudeRange = null;
            }

            // Resets the change markers, so a later invalidation without new markers is treated as
            // a full replace.
            if (args != null)
            {
                args.ChangedIndexRange = null;
                args.IsFullReplace = false;
            }
        }

        /// <summary>
        /// Fills magnitudes for index0..index1 inclusive, reusing the cached array or allocating
        /// one of length Count; for example, dx = 3 and dy = 4 gives 5. The min and max cover only
        /// this slice, so the range is kept only for a full pass. For an empty series index1 is -1,
        /// the loop is skipped and the range is (+∞, -∞).
        /// </summary>
        private void RecalculateMagnitudesAndMagnitudeRange(int index0, int index1)
        {
            var xs = _dXValues.ItemsArray;
            var ys = _dYValues.ItemsArray;
            var magnitudes = _magnitudes;
            if (magnitudes == null)
            {
                magnitudes = new double[_xValues.Count];
            }
            double mMin = double.PositiveInfinity;
            double mMax = double.NegativeInfinity;
            for (int i = index0; i <= index1; i++)
            {
                var mag = Math.Sqrt(xs[i] * xs[i] + ys[i] * ys[i]);
                magnitudes[i] = mag;
                if (mag < mMin) mMin = mag;
                if (mag > mMax) mMax = mag;
            }

            // Publishes the array reference after the loop, for the unlocked read in
            // GetCachedMagnitudesCore.
            System.Threading.Volatile.Write(ref _magnitudes, magnitudes);

            _magnitudeRange = index0 == 0 && index1 == _xValues.Count - 1
                ? new DoubleRange(mMin, mMax)
                : null;
        }

        /// <summary>
        /// Ignores visibleRange and both search modes; every point is always included.
        /// </summary>
        public override IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown, SearchMode upSearchMode = SearchMode.RoundUp)
        {
            return _fullIndexRange;
        }

        /// <summary>
        /// Takes in both the arrow start x and its tip x + dx; for example, x = 1 and dx = -3 widen
        /// the range to cover -2..1. getPositiveRange is not used, and an empty series gives (+∞,
        /// -∞).
        /// </summary>
        public override IRange GetXRange(bool getPositiveRange)
        {
            lock (SyncRoot)
            {
                if (_xRange != null)
                {
                    return _xRange;
                }

                var xs = _xValues.ItemsArray;
                var dxs = _dXValues.ItemsArray;
                var count = _xValues.Count;
                double xMin = double.PositiveInfinity;
                double xMax = double.NegativeInfinity;
                for (var i = 0; i < count; i++)
                {
                    double x = xs[i];
                    double x2 = x + dxs[i];
                    if (x < xMin)
                    {
                        xMin = x;
                    }

                    if (x > xMax)
                    {
                        xMax = x;
                    }

                    if (x2 < xMin)
                    {
                        xMin = x2;
                    }

                    if (x2 > xMax)
                    {
                        xMax = x2;
                    }
                }

                _xRange = new DoubleRange(xMin, xMax);
            }

            return _xRange;
        }

        /// <summary>
        /// Only the full-index result is cached. Any other window is clamped to valid indices and
        /// rescanned through GetYMinAt and GetYMaxAt on each call.
        /// </summary>
        public override IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange)
        {
            lock (SyncRoot)
            {
                if (_yRange != null)
                {
                    // The cached value is valid only for the full index range.
                    if (xIndexRange.Equals(_fullIndexRange))
                    {
                    return _yRange;
                }
                }

                if (xIndexRange.Equals(_fullIndexRange))
                {
                    var ys = _yValues.ItemsArray;
                    var dys = _dYValues.ItemsArray;
                    var count = _yValues.Count;
                    double yMin = double.PositiveInfinity;
                    double yMax = double.NegativeInfinity;
                    for (var i = 0; i < count; i++)
                    {
                        double y = ys[i];
                        double y2 = y + dys[i];
                        if (y < yMin)
                        {
                            yMin = y;
                        }
                        if (y > yMax)
                        {
                            yMax = y;
                        }
                        if (y2 < yMin)
                        {
                            yMin = y2;
                        }
                        if (y2 > yMax)
                        {
                            yMax = y2;
                        }
                    }
                    _yRange = new DoubleRange(yMin, yMax);
                    return _yRange;
                }
                else
                {
                    double yMin = double.PositiveInfinity;
                    double yMax = double.NegativeInfinity;
                    var indexMin = Math.Max(xIndexRange.Min, 0);
                    var indexMax = Math.Min(xIndexRange.Max, Count - 1);
                    for (var i = indexMin; i <= indexMax; i++)
                    {
                        yMin = GetYMinAt(i, yMin);
                        yMax = GetYMaxAt(i, yMax);
                }
                    return new DoubleRange(yMin, yMax);
            }
        }
        }

        /// <summary>
        /// Takes the lower of the start y and the tip y, folded into the running minimum; for
        /// example, y = 2 and dy = -5 gives min(-3, existingYMin).
        /// </summary>
        public override double GetYMinAt(int index, double existingYMin)
        {
            var minY = _yValues[index];
            var maxY = minY + _dYValues[index];
            return Math.Min(Math.Min(minY, maxY), existingYMin);
        }

        /// <summary>
        /// Mirrors GetYMinAt and returns the higher end of the arrow, folded into the running
        /// maximum.
        /// </summary>
        public override double GetYMaxAt(int index, double existingYMax)
        {
            var minY = _yValues[index];
            var maxY = minY + _dYValues[index];
            return Math.Max(Math.Max(minY, maxY), existingYMax);
        }

        /// <summary>
        /// releaseMemory is not read; capacity is always set to zero. The magnitude caches are
        /// dropped and DataSeriesCleared is raised while the lock is still held.
        /// </summary>
        public override void Clear(bool releaseMemory = false)
        {
            lock (SyncRoot)
            {
                if (_pointMetadatas != null)
                {
                    _pointMetadatas.Clear();
                    _pointMetadatas.Capacity = 0;
                }

                if (_xValues != null)
                {
                    _xValues.Clear();
                    _xValues.Capacity = 0;
                }

                if (_yValues != null)
                {
                    _yValues.Clear();
                    _yValues.Capacity = 0;
                }

                if (_dXValues != null)
                {
                    _dXValues.Clear();
                    _dXValues.Capacity = 0;
                }

                if (_dYValues != null)
                {
                    _dYValues.Clear();
                    _dYValues.Capacity = 0;
                }

                _magnitudes = null;
                _magnitudeRange = null;
                OnDataSeriesChanged(DataSeriesUpdate.DataSeriesCleared);
            }
        }
    }
}
