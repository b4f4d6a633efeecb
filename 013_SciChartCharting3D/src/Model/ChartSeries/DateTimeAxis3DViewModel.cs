/*
 * Date-time axis view-model that replaces the base defaults with a DateTimeTickProvider, a
 * day/month/year label format and five minors per major. It holds a separate hours:minutes:seconds
 * format, and maps to DateTimeAxis3DForMvvm as its view.
 */
using System;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting3D.Visuals.Axis;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class DateTimeAxis3DViewModel : AxisBase3DViewModel
    {
        private string _subDayTextFormatting;

        public DateTimeAxis3DViewModel()
        {
            TextFormatting = "dd/MM/yyyy";

            TickProvider = new DateTimeTickProvider();
            MinorsPerMajor = 5;

            SubDayTextFormatting = "HH:mm:ss";
        }

        public string SubDayTextFormatting
        {
            get { return _subDayTextFormatting; }
            set { SetValue(ref _subDayTextFormatting, value); }
        }

        public override Type ViewType
        {
            get { return typeof(DateTimeAxis3DForMvvm); }
        }
    }
}
