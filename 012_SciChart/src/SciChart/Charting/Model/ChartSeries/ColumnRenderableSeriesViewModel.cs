namespace SciChart.Charting.Model.ChartSeries
{
    using System;

    using SciChart.Charting.Visuals.RenderableSeries;

    /// <summary>
    /// The view model for <see cref="FastColumnRenderableSeries"/>
    /// </summary>
    public class ColumnRenderableSeriesViewModel : BaseColumnRenderableSeriesViewModel
    {
        /// <summary>
        /// Relative is the default width mode. Assigning the same value again goes through
        /// SetValue, whose change check lives in the base class, so nothing here decides whether a
        /// notification is raised.
        /// </summary>
        private DataPointWidthMode _dataPointWidthMode = DataPointWidthMode.Relative;

        /// <summary>
        /// The mode to determine how to calculate the DataPointWidth. <para/>
        /// </summary>
        /// <value>The mode which should be used.</value>
        public DataPointWidthMode DataPointWidthMode
        {
            get { return _dataPointWidthMode; }
            set { this.SetValue(ref _dataPointWidthMode, value, "DataPointWidthMode"); }
        }

        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            // The view is the ForMvvm column type, not FastColumnRenderableSeries itself, so a
            // binding that maps this model to its visual will create that MVVM variant.
            get { return typeof(FastColumnRenderableSeriesForMvvm); }
        }
    }
}
