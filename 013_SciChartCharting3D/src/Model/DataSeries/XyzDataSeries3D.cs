/*
 * Stores scattered points as four parallel lists, X, Y, Z and metadata. Each method here that adds
 * or removes points changes all four lists under SyncRoot, which keeps them the same length.
 * Appends are inserts at Count. Every change sets IsDirty and raises DataSeriesChanged after the
 * lock is released. Metadata passed in is adopted, with its Parent set to this series. Selection
 * is stored in each point's metadata, and metadata is created for points that have none. The
 * ranges are recomputed from the lists on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Model.DataSeries
{
    /// <summary>
    /// Scattered 3D points: parallel X, Y, Z and metadata (W) lists, one entry per point, guarded
    /// by <see cref="DataSeries3D.SyncRoot"/>.
    /// </summary>
    public class XyzDataSeries3D<TX, TY, TZ> : DataSeries3D, IXyzDataSeries3D<TX, TY, TZ>
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private readonly List<TX> _xValues = new List<TX>();
        private readonly List<TY> _yValues = new List<TY>();
        private readonly List<TZ> _zValues = new List<TZ>();
        private readonly List<IPointMetadata3D> _wValues = new List<IPointMetadata3D>();

        /// <summary>
        /// These lists are returned directly, so writes made through them skip SyncRoot, Adopt and
        /// the change event.
        /// </summary>
        public IList<TX> XValues
        {
            get { return _xValues; }
        }

        public IList<TY> YValues
        {
            get { return _yValues; }
        }

        public IList<TZ> ZValues
        {
            get { return _zValues; }
        }

        public IList<IPointMetadata3D> WValues
        {
            get { return _wValues; }
        }

        public int Count
        {
            get { return _xValues.Count; }
        }

        public override IRange XRange
        {
            get { lock (SyncRoot) return GetRange(_xValues); }
            protected set { throw new NotSupportedException("The XRange of an XyzDataSeries3D is worked out from its values."); }
        }

        public override IRange YRange
        {
            get { lock (SyncRoot) return GetRange(_yValues); }
            protected set { throw new NotSupportedException("The YRange of an XyzDataSeries3D is worked out from its values."); }
        }

        public override IRange ZRange
        {
            get { lock (SyncRoot) return GetRange(_zValues); }
            protected set { throw new NotSupportedException("The ZRange of an XyzDataSeries3D is worked out from its values."); }
        }

        public void Append(TX x, TY y, TZ z, IPointMetadata3D w = null)
        {
            // Inserting at Count is reported by Insert as DataSeriesAction.Append.
            Insert(Count, x, y, z, w);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata3D> w = null)
        {
            InsertRange(Count, x, y, z, w);
        }

        public void Update(int index, TX x, TY y, TZ z, IPointMetadata3D w = null)
        {
            lock (SyncRoot)
            {
                _xValues[index] = x;
                _yValues[index] = y;
                _zValues[index] = z;
                // Adopt sets the new metadata's Parent; the metadata it replaces keeps its old
                // Parent.
                _wValues[index] = Adopt(w);
            }
            OnDataChanged(DataSeriesAction.Update);
        }

        public void Insert(int index, TX x, TY y, TZ z, IPointMetadata3D w = null)
        {
            lock (SyncRoot)
            {
                _xValues.Insert(index, x);
                _yValues.Insert(index, y);
                _zValues.Insert(index, z);
                _wValues.Insert(index, Adopt(w));
            }
            // Count is read after the insert. Inserting into 3 points at index 3 makes Count 4, so
            // index == Count - 1 and the action is Append; inserting at index 1 gives Insert.
            OnDataChanged(index == Count - 1 ? DataSeriesAction.Append : DataSeriesAction.Insert);
        }

        /// <summary>
        /// Inserts the points that the X, Y and Z sequences give together; a null or short
        /// metadata sequence leaves the rest of the points without metadata.
        /// </summary>
        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata3D> w = null)
        {
            // Each sequence is materialised once, so the lengths can be compared before any list
            // changes.
            var xs = x.ToArray();
            var ys = y.ToArray();
            var zs = z.ToArray();
            if (xs.Length != ys.Length || xs.Length != zs.Length)
            {
                throw new InvalidOperationException(string.Format("The X, Y and Z values must have the same length; got {0}, {1} and {2}", xs.Length, ys.Length, zs.Length));
            }

            // Metadata is padded with nulls and cut to the point count, so 3 points with 1
            // metadata give {w0, null, null} and 3 points with 5 keep only the first 3. Only the
            // kept entries are adopted.
            var ws = (w ?? Enumerable.Empty<IPointMetadata3D>()).Concat(Enumerable.Repeat<IPointMetadata3D>(null, xs.Length)).Take(xs.Length).Select(Adopt).ToArray();
            // Taken before the lists grow, because Count changes once they do.
            var isAppend = startIndex == Count;
            lock (SyncRoot)
            {
                _xValues.InsertRange(startIndex, xs);
                _yValues.InsertRange(startIndex, ys);
                _zValues.InsertRange(startIndex, zs);
                _wValues.InsertRange(startIndex, ws);
            }
            OnDataChanged(isAppend ? DataSeriesAction.Append : DataSeriesAction.Insert);
        }

        public void RemoveAt(int index)
        {
            RemoveRange(index, 1);
        }

        public void RemoveRange(int startIndex, int count)
        {
            lock (SyncRoot)
            {
                // An index or count past the end makes this first RemoveRange throw before any
                // list changes, so the four lists stay aligned.
                _xValues.RemoveRange(startIndex, count);
                _yValues.RemoveRange(startIndex, count);
                _zValues.RemoveRange(startIndex, count);
                _wValues.RemoveRange(startIndex, count);
            }
            OnDataChanged(DataSeriesAction.Remove);
        }

        public override void Clear()
        {
            lock (SyncRoot)
            {
                _xValues.Clear();
                _yValues.Clear();
                _zValues.Clear();
                _wValues.Clear();
            }
            IsDirty = true;
            // Clear uses this call instead of OnDataChanged so that it can report
            // DataSeriesCleared together with DataChanged.
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged | DataSeriesUpdate.DataSeriesCleared, DataSeriesAction.Clear);
        }

        /// <summary>
        /// Selects or deselects the points at the indices (all points when null); a point without
        /// metadata gets a <see cref="PointMetadata3D"/> to hold its selection.
        /// </summary>
        public void PerformSelection(bool isSelected, IList<int> indices = null)
        {
            lock (SyncRoot)
            {
                // With no indices, every point is changed, and the list of all indices is built
                // under the lock so that it matches Count. An index out of range throws after the
                // earlier points have already changed, and no event is raised.
                foreach (var index in indices ?? Enumerable.Range(0, Count).ToList())
                {
                    // A point with null metadata gets a new PointMetadata3D, adopted and stored
                    // back in the list so its selection is kept.
                    var metadata = _wValues[index] ?? (_wValues[index] = Adopt(new PointMetadata3D()));
                    metadata.IsSelected = isSelected;
                }
            }
            IsDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.SelectionChanged, DataSeriesAction.Update);
        }

        public override TPointSeries ToPointSeries<TPointSeries>()
        {
            return (TPointSeries)(object)new XyzPointSeries3D<TX, TY, TZ>(this);
        }

        /// <summary>
        /// Returns the same instance so it can be used inline and in Select; null passes through.
        /// </summary>
        private IPointMetadata3D Adopt(IPointMetadata3D metadata)
        {
            if (metadata != null)
            {
                metadata.Parent = this;
            }
            return metadata;
        }

        /// <summary>
        /// Used by the update, insert and remove methods; Clear and selection raise their own
        /// update kinds.
        /// </summary>
        private void OnDataChanged(DataSeriesAction action)
        {
            IsDirty = true;
            OnDataSeriesChanged(DataSeriesUpdate.DataChanged, action);
        }
    }
}
