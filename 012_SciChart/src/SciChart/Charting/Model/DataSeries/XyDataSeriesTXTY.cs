/*
 * Stores X and Y points with optional metadata per point, and routes every public append, update
 * and insert overload to the base series' AppendPoint, AppendRange, UpdatePoint, InsertPoint or
 * InsertPoints, passing null where the caller gives no metadata. The array constructor checks its
 * inputs before adding them, and Clone copies all columns while holding the series lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A DataSeries of X, Y points, with optional metadata per point. Used with line, scatter,
    /// column and mountain series.
    /// </summary>
    public class XyDataSeries<TX, TY> : DataSeries<TX, TY>, IXyDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        public XyDataSeries()
        {
        }

        public XyDataSeries(int capacity)
            : base(capacity)
        {
        }

        /// <exception cref="System.ArgumentNullException">xValues or yValues is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">xValues and yValues are different lengths</exception>
        public XyDataSeries(TX[] xValues, TY[] yValues, bool acceptsUnsortedData = false, DataDistributionArgs? dataDistributionArgs = null)
            : base(xValues == null ? 0 : xValues.Length)
        {
            // The base capacity above is taken as 0 when xValues is null, so the base constructor
            // runs without failing and this check can raise its ArgumentNullException.
            if (xValues == null)
            {
                throw new ArgumentNullException("xValues");
            }
            if (yValues == null)
            {
                throw new ArgumentNullException("yValues");
            }
            if (xValues.Length != yValues.Length)
            {
                throw new ArgumentOutOfRangeException("yValues", "xValues and yValues must have the same length");
            }

            // Assigned before AppendRange runs, so any check of this flag during the append sees
            // the caller's choice rather than the default.
            AcceptsUnsortedData = acceptsUnsortedData;
            AppendRange(xValues, yValues, null);
        }

        public override DataSeriesType DataSeriesType
        {
            get { return DataSeriesType.Xy; }
        }

        public void Append(TX x, TY y)
        {
            AppendPoint(x, y, null);
        }

        public void Append(TX x, TY y, IPointMetadata metadata)
        {
            AppendPoint(x, y, metadata);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y)
        {
            AppendRange(x, y, null);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata)
        {
            AppendRange(x, y, metadata);
        }

        public void Update(int index, TY y)
        {
            // Passes false as the last flag, whereas the overload that takes metadata passes true;
            // the two overloads differ only in that flag and in the metadata argument.
            UpdatePoint(index, y, null, false);
        }

        public void Update(int index, TY y, IPointMetadata metadata)
        {
            UpdatePoint(index, y, metadata, true);
        }

        public void Insert(int index, TX x, TY y)
        {
            InsertPoint(index, x, y, null);
        }

        public void Insert(int index, TX x, TY y, IPointMetadata metadata)
        {
            InsertPoint(index, x, y, metadata);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y)
        {
            InsertPoints(startIndex, x, y, null);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata)
        {
            InsertPoints(startIndex, x, y, metadata);
        }

        public override IDataSeries<TX, TY> Clone()
        {
            // The lock keeps other threads from changing the series while its columns are copied,
            // so X, Y and metadata in the clone stay the same length and in step.
            lock (SyncRoot)
            {
                // The capacity is set to Count so the clone holds every point without growing.
                // AcceptsUnsortedData is copied in the initializer, which runs before Append
                // below.
                var clone = new XyDataSeries<TX, TY>(Count)
                {
                    SeriesName = SeriesName,
                    AcceptsUnsortedData = AcceptsUnsortedData,
                };
                // ToArray takes snapshot arrays of the columns. Null metadata is passed when the
                // series has none.
                clone.Append(XValues.ToArray(), YValues.ToArray(), HasMetadata ? Metadata.ToArray() : null);
                return clone;
            }
        }
    }
}
