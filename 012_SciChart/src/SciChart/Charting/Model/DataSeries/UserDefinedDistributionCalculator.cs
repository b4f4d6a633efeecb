using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Calculator whose flags are set by the caller; data change callbacks leave them untouched.
    /// </summary>
    public class UserDefinedDistributionCalculator<TX, TY> : BaseDataDistributionCalculator<TX, TY> where TX : IComparable where TY : IComparable
    {
        /// <summary>
        /// Defaults to sorted and even until the caller says otherwise.
        /// </summary>
        public UserDefinedDistributionCalculator()
        {
            IsSortedAscending = true;
            IsEvenlySpaced = true;
        }

        /// <summary>
        /// Returns <c>True</c> if XValues are sorted otherwise false
        /// </summary>
        public bool IsSortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

        /// <summary>
        /// Indicates whether the x-values of the DataSeries are distributed evenly (Equal spacing between X-Values)
        /// </summary>
        public bool IsEvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

        /// <summary>
        /// Returns true if the y-values contain NaN values
        /// </summary>
        public bool ContainsNaN { get { return DataContainsNaN; } set { DataContainsNaN = value; } }

        /// <summary>
        /// Returns true if the y-values contain boundary values such as float.MaxValue or double.MinValue
        /// </summary>
        public bool ContainsBoundaryValues { get { return DataContainsBoundaryValues; } set { DataContainsBoundaryValues = value; } }

        /// <summary>
        /// Intentionally empty: appended data never changes the caller-set flags, and unsorted data
        /// raises no error here.
        /// </summary>
        public override void OnAppend(ISciList<TX> xValues, ISciList<TY> yValues, int appendedCount, bool acceptsUnsortedData)
        {
        }

        public override void OnInsert(ISciList<TX> xValues, ISciList<TY> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
        {
        }

        public override void OnUpdate(ISciList<TY> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
        {
        }

        public override void OnRemove(ISciList<TX> xValues, ISciList<TY> yValues, bool acceptsUnsortedData)
        {
        }
    }
}
