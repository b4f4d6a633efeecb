using System;

using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    ///   View model for a <see cref = "DoubleScaleNumericAxis" />.
    /// </summary>
    /// <seealso cref="SciChart.Charting.Visuals.Axes.DoubleScaleNumericAxis" />
    public class DoubleScaleNumericAxisViewModel : NumericAxisViewModel
    {
        /// <summary>
        /// Defaults here are what a new instance binds to, so changing them changes every chart
        /// that does not set the properties itself.
        /// </summary>
        public DoubleScaleNumericAxisViewModel()
        {
            // Only major ticks are produced, so band and label placement follow the major tick
            // positions.
            TickProvider = new DoubleScaleNumericAxis.MajorOnlyTickProvider();

            // Axis bands, labels, etc
            DrawAxisScaleBands = true;
            BottomScaleLabelProvider = new DoubleScaleNumericAxisBottomScaleLabelProvider();
            // The inherited LabelProvider formats the upper tier, while BottomScaleLabelProvider
            // formats the tier nearest the ticks.
            LabelProvider = new DoubleScaleNumericAxisTopScaleLabelProvider();
            AxisBandsFrequency = SciChart.Charting.Visuals.Axes.DiscontinuousAxis.AxisBandsFrequency.Auto;
        }

        #region Dependency Property Setters

        private bool drawAxisScaleBands;
        /// <summary>
        ///   Gets or sets whether axis scale bands are drawn. Default is True.
        /// </summary>
        public bool DrawAxisScaleBands
        {
            get { return drawAxisScaleBands; }
            // SetValue takes the field by reference so it can update it and raise the change
            // notification the bound view listens to.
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
       
        private SciChart.Charting.Visuals.Axes.LabelProviders.ILabelProvider bottomScaleLabelProvider;
        /// <summary>
        ///   Gets or sets the label provider for the first level of labels and gridlines, which appear closest to the axis ticks
        /// </summary>
        public SciChart.Charting.Visuals.Axes.LabelProviders.ILabelProvider BottomScaleLabelProvider
        {
            get { return bottomScaleLabelProvider; }
            set { this.SetValue(ref bottomScaleLabelProvider, value); }
        }

        #endregion

        /// <summary>
        /// The MVVM axis binding creates this view type, which reads the properties above.
        /// </summary>
        public override Type ViewType => typeof(DoubleScaleNumericAxisForMvvm);
    }
}
