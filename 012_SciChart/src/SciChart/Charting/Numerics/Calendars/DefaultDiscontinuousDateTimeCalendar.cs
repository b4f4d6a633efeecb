/*
 * A concrete calendar that adds nothing to the base, so its skip lists start empty.
 */
namespace SciChart.Charting.Numerics.Calendars
{
    public class DefaultDiscontinuousDateTimeCalendar : DiscontinuousDateTimeCalendarBase
    {
        public DefaultDiscontinuousDateTimeCalendar()
        {
        }
    }
}
