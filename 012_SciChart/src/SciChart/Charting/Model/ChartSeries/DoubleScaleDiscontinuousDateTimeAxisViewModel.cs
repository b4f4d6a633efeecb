using System;

using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    ///   Viewmodel for a DoubleScaleDiscontinuousDateTimeAxis
    /// </summary>
    /// <seealso cref="SciChart.Charting.Visuals.Axes.DiscontinuousAxis.DoubleScaleDiscontinuousDateTimeAxis" />
    public class DoubleScaleDiscontinuousDateTimeAxisViewModel : DiscontiniousDateTimeAxisViewModel
    {
        /// <summary>
        /// Tier roles are the reverse of the numeric view model: here LabelProvider formats the
        /// bottom tier and TopScaleLabelProvider the upper one.
        /// </summary>
        public DoubleScaleDiscontinuousDateTimeAxisViewModel()
        {
            // Five minor ticks are requested between each pair of majors.
            MinorsPerMajor = 5;
            
            DrawAxisScaleBands = true;
            // Tick positions come from a discontinuous date-time provider, so they follow the
            // axis's own time mapping rather than plain numeric spacing.
            TickProvider = new DiscontinuousDateTimeMajorTickProvider();

            LabelProvider = new DoubleScaleDiscontinuousAxisBottomScaleLabelProvider();
            TopScaleLabelProvider = new DoubleScaleDiscontinuousAxisTopScaleLabelProvider();
            AxisBandsFrequency = SciChart.Charting.Visuals.Axes.DiscontinuousAxis.AxisBandsFrequency.Auto;
        }


        private bool drawAxisScaleBands;
        /// <summary>
        ///   Gets or sets whether axis scale bands are drawn. Default is True.
        /// </summary>
        public bool DrawAxisScaleBands
        {
            get { return drawAxisScaleBands; }
            // Assigning through SetValue keeps the view in step; writing the field directly would
            // leave the bound axis unaware.
            set { this.SetValue(ref drawAxisScaleBands, value); }
        }
        
        
        private SciChart.Charting.Visuals.Axes.DiscontinuousAxis.AxisBandsFrequency axisBandsFrequency;
        /// <summary>
        ///   Gets or sets how frequently axis bands are drawn. Default is <see cref="SciChart.Charting.Visuals.Axes.DiscontinuousAxis.AxisBandsFrequency.Auto"/>.
        /// </summary> 
        public SciChart.Charting.Visuals.Axes.DiscontinuousAxis.AxisBandsFrequency AxisBandsFrequency
        {
            get { return axisBandsFrequency; }
            set { this.SetValue(ref axisBandsFrequency, value); }
        }

        
        private SciChart.Charting.Visuals.Axes.LabelProviders.ILabelProvider topScaleLabelProvider;

        /// <summary>
        ///   Gets or sets the top scale date time label formatting provider.
        /// </summary>
        /// <value>
        ///   The top scale date time label formatting provider.
        /// </value>
        public SciChart.Charting.Visuals.Axes.LabelProviders.ILabelProvider TopScaleLabelProvider
        {
            get { return topScaleLabelProvider; }
            set { this.SetValue(ref topScaleLabelProvider, value); }
        }

        /// <summary>
        /// The MVVM axis binding creates this view type from the view model.
        /// </summary>
        public override Type ViewType => typeof(DoubleScaleDiscontinuousDateTimeAxisForMvvm);
    }
}
