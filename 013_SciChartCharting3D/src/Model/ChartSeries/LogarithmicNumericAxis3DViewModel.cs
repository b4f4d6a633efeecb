/*
 * Logarithmic axis view-model built on the numeric axis. Because NumericAxis3DViewModel's
 * constructor runs first, its 0.00 format and NumericTickProvider are replaced here with 0E0 label
 * and cursor formats and a LogarithmicNumericTickProvider. Its MajorDelta and MinorDelta stay as
 * inherited, and the base defaults to 10.
 */
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting3D.Visuals.Axis;
using System;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class LogarithmicNumericAxis3DViewModel : NumericAxis3DViewModel
    {
        private double _logarithmicBase = 10;

        public LogarithmicNumericAxis3DViewModel()
        {
            TextFormatting = "0E0";
            
            TickProvider = new LogarithmicNumericTickProvider();

            CursorTextFormatting = "0E0";
        }

        public double LogarithmicBase
        {
            get { return _logarithmicBase; }
            set { SetValue(ref _logarithmicBase, value); }
        }

        public override Type ViewType
        {
            get { return typeof(LogarithmicNumericAxis3DForMvvm); }
        }
    }
}
