/*
 * Snaps a TimeSpan or an int to one of a fixed set of round steps. The TimeSpan version works from
 * the largest component down through hours, minutes and seconds. The int version compares the
 * value against midpoints between neighbouring steps.
 */
using System;

internal static class RoundingExtensions
{
    public static TimeSpan RoundToNiceTime(this TimeSpan span)
    {
        // This reads the Hours component, not TotalHours, so whole days are dropped: 1 day 2 h 10
        // min gives 2 h, and 23 h 40 min gives new TimeSpan(24, 0, 0), which is one day.
        if (span.Hours > 0)
        {
            if (span.Minutes < 30)
            {
                return new TimeSpan(span.Hours, 0, 0);
            }

            return new TimeSpan(span.Hours + 1, 0, 0);
        }

        // From here, each band returns its lower step unless the minutes reach the band's cut-off
        // and the seconds are also at least 30. For example, 38 min 40 s gives 45 min, while 38
        // min 10 s gives 30 min.
        if (span.Minutes >= 45)
        {
            if (span.Minutes < 52 || span.Seconds < 30)
            {
                return new TimeSpan(0, 45, 0);
            }

            return new TimeSpan(1, 0, 0);
        }

        if (span.Minutes >= 30)
        {
            if (span.Minutes < 37 || span.Seconds < 30)
            {
                return new TimeSpan(0, 30, 0);
            }

            return new TimeSpan(0, 45, 0);
        }

        if (span.Minutes >= 15)
        {
            if (span.Minutes < 22 || span.Seconds < 30)
            {
                return new TimeSpan(0, 15, 0);
            }

            return new TimeSpan(0, 30, 0);
        }

        if (span.Minutes >= 10)
        {
            if (span.Minutes < 12 || span.Seconds < 30)
            {
                return new TimeSpan(0, 10, 0);
            }

            return new TimeSpan(0, 15, 0);
        }

        if (span.Minutes >= 5)
        {
            if (span.Minutes < 7 || span.Seconds < 30)
            {
                return new TimeSpan(0, 5, 0);
            }

            return new TimeSpan(0, 10, 0);
        }

        // This band does not look at seconds: 2 min 59 s gives 1 min and 3 min gives 5 min.
        if (span.Minutes >= 1)
        {
            if (span.Minutes < 3)
            {
                return new TimeSpan(0, 1, 0);
            }

            return new TimeSpan(0, 5, 0);
        }

        if (span.Seconds >= 30)
        {
            if (span.Seconds < 45)
            {
                return new TimeSpan(0, 0, 30);
            }

            return new TimeSpan(0, 1, 0);
        }

        if (span.Seconds >= 15)
        {
            if (span.Seconds < 22 || span.Milliseconds < 500)
            {
                return new TimeSpan(0, 0, 15);
            }

            return new TimeSpan(0, 0, 30);
        }

        if (span.Seconds >= 5)
        {
            if (span.Seconds < 7 || span.Milliseconds < 500)
            {
                return new TimeSpan(0, 0, 5);
            }

            return new TimeSpan(0, 0, 15);
        }

        // TimeSpan.Zero and negative spans have no positive component, so they reach here and
        // return 1 s.
        if (span.Seconds < 3)
        {
            return new TimeSpan(0, 0, 1);
        }

        return new TimeSpan(0, 0, 5);
    }

    public static int RoundToNiceNumber(this int value)
    {
        var intervals = new[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000 };
        for (var i = 0; i < intervals.Length - 1; i++)
        {
            var interval = intervals[i];
            var nextInterval = intervals[i + 1];
            // A value moves past a step only when it is strictly above the midpoint to the next
            // step, so ties round down: 7 gives 5, 8 gives 10 and 15 gives 10. Zero and negatives
            // give 1, and values above 1500 leave the loop and give 2000.
            if (value > (interval + nextInterval) / 2.0)
            {
                continue;
            }

            return interval;
        }

        return 2000;
    }
}
