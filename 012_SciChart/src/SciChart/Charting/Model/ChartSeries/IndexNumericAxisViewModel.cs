namespace SciChart.Charting.Model.ChartSeries
{
    using SciChart.Charting.Numerics.TickProviders;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting.Visuals.Axes.IndexDataProviders;

    /// <summary>
    /// Represents the ViewModel for the <see cref="IndexNumericAxis"/> control
    /// </summary>
    public class IndexNumericAxisViewModel : NumericAxisViewModel
    {
        private IIndexDataProvider _indexDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexNumericAxisViewModel"/> class.
        /// </summary>
        public IndexNumericAxisViewModel()
        {
            // A numeric axis is given a date-time tick provider here; replacing it changes how
            // ticks fall on index positions.
            TickProvider = new IndexDateTimeTickProvider();
            // Each instance gets its own default index provider, so the axis maps values to
            // indices even when none is bound.
            IndexDataProvider = new DefaultDataSeriesIndexDataProvider();
        }

        /// <summary>
        /// Gets or sets the IndexDataProvider, which translates between axis x-values and index values
        /// </summary>
        public IIndexDataProvider IndexDataProvider
        {
            get { return _indexDataProvider; }
            // The property name for change notification comes from a resource id; a null value is
            // stored as given.
            set { SetValue(ref _indexDataProvider, value, StringResources.GetString(62630)); }
        }

        /// <inheritdoc />
        public override System.Type ViewType
        {
            get { return typeof (IndexNumericAxisForMvvm); }
        }
    }
}
