/*
 * Time-span axis view-model using a TimeSpanTickProvider and five minors per major. Labels show
 * hours, minutes and seconds, and the cursor format adds a day field in front of those.
 */
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting3D.Visuals.Axis;
using System;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class TimeSpanAxis3DViewModel : AxisBase3DViewModel
    {
        public TimeSpanAxis3DViewModel()
        {
            TextFormatting = @"-hh\:mm\:ss";

            MinorsPerMajor = 5;
            TickProvider = new TimeSpanTickProvider();

            CursorTextFormatting = @"-d\.hh\:mm\:ss";
        }

        public override Type ViewType
        {
            get { return typeof(TimeSpanAxis3DForMvvm); }
        }
    }
}
