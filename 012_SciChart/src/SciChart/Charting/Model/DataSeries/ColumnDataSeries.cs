/*
 * Keeps the extra column in step with X and Y. The column is registered through AddColumn, so
 * Clear and RemoveRange also act on it. Each method writes the extra value first and then calls
 * the base point method inside the same SyncRoot lock, which the base takes again on the same
 * thread.
 */
using System;
using System.Collections.Generic;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// A DataSeries of X, Y and one more value per point (the Y1 of an Xyy series, the Z of an Xyz
    /// series), with optional metadata per point.
    /// </summary>
    public abstract class ColumnDataSeries<TX, TY, TColumn> : DataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
        where TColumn : IComparable
    {
        protected readonly ISciList<TColumn> Column;

        protected ColumnDataSeries(int capacity)
            : base(capacity)
        {
            Column = AddColumn<TColumn>(capacity);
        }

        public void Append(TX x, TY y, TColumn value)
        {
            Append(x, y, value, null);
        }

        public void Append(TX x, TY y, TColumn value, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                // Added before AppendPoint, so the column already holds the value when
                // DataSeriesChanged is raised.
                Column.Add(value);
                AppendPoint(x, y, metadata);
            }
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TColumn> values)
        {
            Append(x, y, values, null);
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TColumn> values, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                // Filled before AppendRange, whose length check throws unless the column holds as
                // many values as X after appending.
                Column.AddRange(values);
                AppendRange(x, y, metadata);
            }
        }

        public void Update(int index, TY y, TColumn value)
        {
            lock (SyncRoot)
            {
                Column[index] = value;
                // Passes false, so the point keeps its metadata; the overload below passes true,
                // and there a null metadata clears the entry once a metadata column exists. X is
                // never changed.
                UpdatePoint(index, y, null, false);
            }
        }

        public void Update(int index, TY y, TColumn value, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                Column[index] = value;
                UpdatePoint(index, y, metadata, true);
            }
        }

        public void Insert(int index, TX x, TY y, TColumn value)
        {
            Insert(index, x, y, value, null);
        }

        public void Insert(int index, TX x, TY y, TColumn value, IPointMetadata metadata)
        {
            lock (SyncRoot)
            {
                Column.Insert(index, value);
                InsertPoint(index, x, y, metadata);
            }
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TColumn> values)
        {
            InsertRange(startIndex, x, y, values, null);
        }

        public void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TColumn> values, IEnumerable<IPointMetadata> metadata)
        {
            lock (SyncRoot)
            {
                // Inserting 2 values at index 1 into 3 points gives 5; InsertPoints then checks
                // that the column holds 5 too.
                Column.InsertRange(startIndex, values);
                InsertPoints(startIndex, x, y, metadata);
            }
        }
    }
}
