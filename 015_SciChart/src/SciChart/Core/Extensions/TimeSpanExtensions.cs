using System;

namespace SciChart.Core.Extensions
{
    /// <summary>
    /// Calendar spans of fixed length: a year is 365 days and a month a twelfth of it, so a
    /// whole number of years is also a whole number of months.
    /// </summary>
    public static class TimeSpanExtensions
    {
        public static TimeSpan FromYears(this int years)
        {
            return TimeSpan.FromDays(365 * years);
        }

        public static TimeSpan FromMonths(this int months)
        {
            return TimeSpan.FromTicks(FromYears(1).Ticks / 12 * months);
        }

        public static bool IsDivisibleBy(this TimeSpan timeSpan, TimeSpan divisor)
        {
            return timeSpan.Ticks % divisor.Ticks == 0;
        }

        public static bool IsZero(this TimeSpan timeSpan)
        {
            return timeSpan.Ticks == 0;
        }
    }
}
