namespace SciChart.Charting.Model.ChartSeries
{
    using SciChart.Charting.Visuals.Axes;

    /// <summary>
    /// Represents the ViewModel for the <see cref="CategoryNumericAxis"/> control
    /// </summary>
    public class CategoryNumericAxisViewModel : NumericAxisViewModel
    {
        /// <summary>
        /// Offsets start enabled, so a new view model shows them at both ends until ShowAxisOffsets
        /// is set to false.
        /// </summary>
        private bool _showAxisOffsets = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryNumericAxisViewModel"/> class.
        /// </summary>
        public CategoryNumericAxisViewModel()
        {
        }

        /// <inheritdoc />
        public override System.Type ViewType
        {
            get { return typeof(CategoryNumericAxisForMvvm); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether offsets are shown at each end of the axis
        /// </summary>
        public bool ShowAxisOffsets
        {
            get { return _showAxisOffsets; }
            // SetValue takes the property name from a string resource, so the change notification
            // depends on that lookup matching ShowAxisOffsets.
            set { SetValue(ref _showAxisOffsets, value, StringResources.GetString(62614)); }
        }
    }
}
