/*
 * Holds the 3D series info entries that a chart data object is built from, in an observable
 * collection so bound views see items being added or removed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.ChartData;

namespace SciChart.Charting3D.Model.ChartData
{
    public class ChartDataObject3D : ChartDataObjectBase
    {
        private ObservableCollection<SeriesInfo3D> _seriesInfo;

        public ChartDataObject3D()
        {
            _seriesInfo = new ObservableCollection<SeriesInfo3D>();
        }

        /// <summary>
        /// Chaining to the parameterless constructor first makes sure the collection exists before
        /// the given entries are appended to it.
        /// </summary>
        public ChartDataObject3D(IEnumerable<SeriesInfo3D> seriesInfos) : this()
        {
            _seriesInfo.TryAddRange(seriesInfos);
        }

        /// <summary>
        /// Gets or sets the Collection of <see cref="SeriesInfo3D"/> instances used to create this <see cref="ChartDataObject3D"/>
        /// </summary>
        public ObservableCollection<SeriesInfo3D> SeriesInfo
        {
            get { return _seriesInfo; }
            set 
            { 
                // This replaces the whole collection rather than its contents, and raises the
                // notification even when the same instance is assigned again.
                _seriesInfo = value;
                OnPropertyChanged("SeriesInfo");
            }
        }
    }
}
