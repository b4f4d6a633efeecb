using System;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Defines an implementation of <see cref="IDataDistributionCalculator{TX,TY}"/> which computes statistics
    /// about data in a <see cref="DataSeries{TX,TY}"/>. This statistical information is useful for fast renderpath
    /// selection.
    /// </summary>
    /// <typeparam name="TX">The type of X value of the data-series, for example int, double, DateTime</typeparam>
    /// <typeparam name="TY">The type of Y value of the data-series, for example int, double</typeparam>
    public abstract class BaseDataDistributionCalculator<TX, TY> : IDataDistributionCalculator<TX, TY>, IDataDistributionProvider
        where TX : IComparable
        where TY : IComparable
    {
        /// <summary>
        /// The append and insert warnings repeat the same advice; change all three messages
        /// together so they stay consistent.
        /// </summary>
        internal const string UnsortedInsertWarning =
            "Data has been Inserted to a DataSeries which is unsorted in the X-Direction. Unsorted data can have " +
            "severe performance implications in SciChart.\r\nFor maximum performance, please double-check that you " +
            "are only inserting sorted data to SciChart. Alternatively, to disable this warning and allow unsorted " +
            "data, please set DataSeries.AcceptsUnsortedData = true. For more info see Performance Tips and Tricks " +
            "at https://docs.example/performance-tips.html";

        internal const string UnsortedAppendWarning =
            "Data has been Appended to a DataSeries which is unsorted in the X-Direction. Unsorted data can have " +
            "severe performance implications in SciChart.\r\nFor maximum performance, please double-check that you " +
            "are only inserting sorted data to SciChart. Alternatively, to disable this warning and allow unsorted " +
            "data, please set DataSeries.AcceptsUnsortedData = true. For more info see Performance Tips and Tricks " +
            "at https://docs.example/performance-tips.html";

        internal const string UnsortedDataMessage =
            "Unsorted data can have severe performance implications in SciChart.\r\nFor maximum performance, " +
            "please double-check that you are only inserting sorted data to SciChart. Alternatively, to disable this " +
            "warning and allow unsorted data, please set DataSeries.AcceptsUnsortedData = true. For more info see " +
            "Performance Tips and Tricks at https://docs.example/performance-tips.html";

        private bool dataIsSortedAscending;

        private bool dataIsEvenlySpaced;

        /// <summary>
        /// Stays meaningful only while DataIsEvenlySpaced is true. The setter is public, unlike the
        /// flags, and neither the constructor nor Clear resets it, so a stale value can survive a
        /// Clear.
        /// </summary>
        private double minXSpacing;

        private bool dataContainsNaN;

        private bool dataContainsBoundaryValues;

        /// <inheritdoc />
        public abstract void OnAppend(
            ISciList<TX> xValues, ISciList<TY> yValues, int appendedCount, bool acceptsUnsortedData);

        /// <inheritdoc />
        public abstract void OnInsert(
            ISciList<TX> xValues,
            ISciList<TY> yValues,
            int indexWhereInserted,
            int insertedCount,
            bool acceptsUnsortedData);

        /// <inheritdoc />
        public abstract void OnUpdate(
            ISciList<TY> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData);

        /// <inheritdoc />
        public abstract void OnRemove(ISciList<TX> xValues, ISciList<TY> yValues, bool acceptsUnsortedData);

        /// <summary>
        /// Gets a boolean indicating if the data in the <see cref="DataSeries{TX,TY}"/> is sorted
        /// ascending in the X-direction
        /// </summary>
        public bool DataIsSortedAscending
        {
            get { return dataIsSortedAscending; }
            protected set { dataIsSortedAscending = value; }
        }

        /// <summary>
        /// Gets a boolean indicating if the data in the <see cref="DataSeries{TX,TY}"/> is evenly
        /// spaced, ascending in the X-direction
        /// </summary>
        public bool DataIsEvenlySpaced
        {
            get { return dataIsEvenlySpaced; }
            protected set { dataIsEvenlySpaced = value; }
        }

        /// <summary>
        /// Gets the minimum x-spacing between data-points in the <see cref="DataSeries{TX,TY}"/>
        /// </summary>
        public double MinXSpacing
        {
            get { return minXSpacing; }
            set { minXSpacing = value; }
        }

        /// <summary>
        /// Returns true if the DataSeries contains NaN (Not-a-number) points, this corresponds to gaps
        /// in plotted data
        /// </summary>
        public bool DataContainsNaN
        {
            get { return dataContainsNaN; }
            protected set { dataContainsNaN = value; }
        }

        /// <summary>
        /// Returns true if the <see cref="DataSeries{TX,TY}" /> contains max (Double.MaxValue) or min (Double.MinValue) values, these are realised
        /// as boundary traces (for example a spectrum analyser style trace)
        /// </summary>
        public bool DataContainsBoundaryValues
        {
            get { return dataContainsBoundaryValues; }
            protected set { dataContainsBoundaryValues = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDataDistributionCalculator{TX,TY}"/> class.
        /// </summary>
        protected BaseDataDistributionCalculator()
        {
            // An empty series counts as sorted and evenly spaced, so the first append starts from
            // the optimistic state and later data can only clear these flags.
            DataIsSortedAscending = true;
            DataIsEvenlySpaced = true;
            DataContainsNaN = false;
            DataContainsBoundaryValues = false;
        }

        /// <inheritdoc />
        public virtual void Clear()
        {
            // Returns to the same state as the constructor so that a cleared series is judged
            // afresh; it must stay in step with the constructor's assignments.
            DataIsSortedAscending = true;
            DataContainsNaN = false;
            DataIsEvenlySpaced = true;
            DataContainsBoundaryValues = false;
        }

        /// <summary>
        /// A removal can leave unsorted data sorted, so OnRemove recomputes the flag over all
        /// remaining X values.
        /// </summary>
        protected void RecomputeSortedAscending(ISciList<TX> xValues)
        {
            DataIsSortedAscending = xValues.Count <= 1 || xValues.IsSortedAscending(0, xValues.Count);
        }
    }
}
