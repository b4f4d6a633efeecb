/*
 * Inherits all logarithmic axis view model settings and changes only the view type it maps to.
 */
using System;

using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Model.ChartSeries
{
    public class NegativeLogarithmicAxisViewModel : LogarithmicNumericAxisViewModel
    {
        public override Type ViewType => typeof(NegativeLogarithmicAxisForMvvm);
    }
}
