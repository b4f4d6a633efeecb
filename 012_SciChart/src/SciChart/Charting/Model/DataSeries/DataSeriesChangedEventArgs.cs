/*
 * Describes a data series change as an update kind, an action, a start index and a changed-item
 * count. All four properties are set only by the constructors. Equals and GetHashCode give value
 * semantics over those four fields.
 */
using System;

namespace SciChart.Charting.Model.DataSeries
{
    public class DataSeriesChangedEventArgs : EventArgs
    {
        public DataSeriesUpdate DataSeriesUpdate { get; private set; }
        public DataSeriesAction DataSeriesAction { get; private set; }
        public int StartIndex { get; private set; }
        public int ChangedItemsCount { get; private set; }

        /// <summary>
        /// The other properties keep their defaults: the enum value 0 for the action, and 0 for
        /// StartIndex and ChangedItemsCount.
        /// </summary>
        public DataSeriesChangedEventArgs(DataSeriesUpdate dataSeriesUpdate)
        {
            DataSeriesUpdate = dataSeriesUpdate;
        }

        public DataSeriesChangedEventArgs(DataSeriesUpdate dataSeriesUpdate, DataSeriesAction dataSeriesAction, int startIndex, int changedItemsCount)
        {
            DataSeriesUpdate = dataSeriesUpdate;
            DataSeriesAction = dataSeriesAction;
            StartIndex = startIndex;
            ChangedItemsCount = changedItemsCount;
        }

        protected bool Equals(DataSeriesChangedEventArgs other)
        {
            return DataSeriesUpdate == other.DataSeriesUpdate && DataSeriesAction == other.DataSeriesAction && StartIndex == other.StartIndex && ChangedItemsCount == other.ChangedItemsCount;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means a subclass instance never equals a base instance, even
            // with the same fields.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((DataSeriesChangedEventArgs) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The fields are combined by multiplying by 397 and XORing. For example, update 1
                // and action 2 give 1*397 ^ 2 = 399 after two steps.
                int hashCode = (int) DataSeriesUpdate;
                hashCode = (hashCode*397) ^ (int) DataSeriesAction;
                hashCode = (hashCode*397) ^ StartIndex;
                hashCode = (hashCode*397) ^ ChangedItemsCount;
                return hashCode;
            }
        }
    }
}
