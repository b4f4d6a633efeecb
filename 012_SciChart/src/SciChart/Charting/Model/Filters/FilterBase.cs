using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Model.Filters
{
    /// <summary>
    /// Base of the filters that compute a <see cref="FilteredDataSeries"/> from a parent series and
    /// follow it: each change of the parent reaches the matching FilterOn* method, which by default
    /// filters the whole series again.
    /// </summary>
    public abstract class FilterBase
    {
        private readonly IDataSeries _parentDataSeries;

        protected FilterBase(IDataSeries originalDataSeries)
        {
            _parentDataSeries = originalDataSeries;
            _parentDataSeries.DataSeriesChanged += OnOriginalDataSeriesChanged;
        }

        public IDataSeries ParentDataSeries
        {
            get { return _parentDataSeries; }
        }

        public IDataSeries FilteredDataSeries { get; protected set; }

        /// <summary>
        /// Filters the whole parent series again.
        /// </summary>
        public abstract void FilterAll();

        protected virtual void FilterOnAppend(int originalStartIndex)
        {
            FilterAll();
        }

        protected virtual void FilterOnUpdate(int originalStartIndex)
        {
            FilterAll();
        }

        protected virtual void FilterOnInsert(int originalStartIndex, int changedItemsCount)
        {
            FilterAll();
        }

        protected virtual void FilterOnRemove(int originalStartIndex, int changedItemsCount)
        {
            FilterAll();
        }

        /// <summary>
        /// Stops following the parent series.
        /// </summary>
        internal virtual void Detach()
        {
            _parentDataSeries.DataSeriesChanged -= OnOriginalDataSeriesChanged;
        }

        /// <summary>
        /// A clear, or the one change raised when suspended updates resume, filters everything
        /// again.
        /// </summary>
        protected void OnOriginalDataSeriesChanged(object sender, DataSeriesChangedEventArgs e)
        {
            switch (e.DataSeriesAction)
            {
                case DataSeriesAction.Append:
                    FilterOnAppend(e.StartIndex);
                    break;
                case DataSeriesAction.Update:
                    FilterOnUpdate(e.StartIndex);
                    break;
                case DataSeriesAction.Insert:
                    FilterOnInsert(e.StartIndex, e.ChangedItemsCount);
                    break;
                case DataSeriesAction.Remove:
                    FilterOnRemove(e.StartIndex, e.ChangedItemsCount);
                    break;
                default:
                    FilterAll();
                    break;
            }
        }
    }
}
