/*
 * Linear axis view-model with two-decimal labels and a NumericTickProvider. Major ticks fall every
 * 1.0 and minor ticks every 0.25, giving four minor intervals per major.
 */
using System;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting3D.Visuals.Axis;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class NumericAxis3DViewModel : AxisBase3DViewModel
    {
        public NumericAxis3DViewModel()
        {
            TextFormatting = "0.00";

            TickProvider = new NumericTickProvider();

            MajorDelta = 1.0;
            MinorDelta = 0.25;
        }

        public override Type ViewType
        {
            get { return typeof(NumericAxis3DForMvvm); }
        }
    }
}
