namespace SciChart.Charting.Model.ChartSeries
{
    using SciChart.Charting.Numerics.TickProviders;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting.Visuals.Axes.IndexDataProviders;
    using SciChart.Charting.Visuals.Axes.LabelProviders;

    /// <summary>
    /// Represents the ViewModel for the <see cref="IndexDateTimeAxis"/> control
    /// </summary>
    public class IndexDateTimeAxisViewModel : DateTimeAxisViewModel
    {
        private IIndexDataProvider _indexDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexDateTimeAxisViewModel"/> class.
        /// </summary>
        public IndexDateTimeAxisViewModel()
        {
            // Ticks are placed by index rather than by elapsed time, matching the index-spaced
            // layout of this axis.
            TickProvider = new IndexDateTimeTickProvider();
            // The date label provider is set alongside the ticks so labels suit the date values
            // found at index positions.
            LabelProvider = new SmartDateLabelProvider();
            // A default index provider is created per instance, so the axis can translate between
            // dates and indices without any binding.
            IndexDataProvider = new DefaultDataSeriesIndexDataProvider();
        }

        /// <summary>
        /// Gets or sets the IndexDataProvider, which translates between axis x-values and index values
        /// </summary>
        public IIndexDataProvider IndexDataProvider
        {
            get { return _indexDataProvider; }
            set { SetValue(ref _indexDataProvider, value, StringResources.GetString(62690)); }
        }

        /// <inheritdoc />
        public override System.Type ViewType
        {
            get { return typeof(IndexDateTimeAxisForMvvm); }
        }
    }
}
