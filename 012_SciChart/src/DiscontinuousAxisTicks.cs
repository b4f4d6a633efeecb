using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Builds tick positions for an axis on which gap days and out-of-hours time are left out; every
/// tick falls inside a business-hour range of a non-gap day.
/// </summary>
internal static class DiscontinuousAxisTicks 
	{
		private const int MaxThreshold = 1000;

		public static IList<double> GetTickValues(IDiscontinuousDateTimeCalendar calendar, IRange dataRange, double thresholdSeconds, int labelCount, bool isMajor)
		{
			List<double> result = new List<double>();

			double threshold = thresholdSeconds;

			DateTime minDate = dataRange.Min.ToDateTime();
			DateTime maxDate = dataRange.Max.ToDateTime();

			IEnumerable<TimeSpanRange> businessHours = calendar.BusinessHours;

			for (DateTime date = minDate.Date; date <= maxDate.Date; date = date.AddDays(1d))
			{
				if (calendar.IsDayInGap(date)) continue;

				foreach (TimeSpanRange timeRange in businessHours)
				{
					TimeSpan offsetFromDate = GetTimeSpanFromDay(date, minDate, timeRange, threshold);
					
					int loopIterations = 0;

					// The iteration cap bounds a single business-hour range to 1000 candidates,
					// even when a very small threshold would need more.
					while (loopIterations++ < MaxThreshold && timeRange.Max > offsetFromDate)
					{
						DateTime criticalDate = date + offsetFromDate;
						// Stops at the first candidate on the last day that reaches the range
						// maximum, so later business-hour ranges on that day are never visited.
						if (criticalDate >= maxDate && date == maxDate.Date) return result;

						TimeSpan nextOffset = NextThresholdAndTimeSpan(offsetFromDate, threshold);

						if (criticalDate >= dataRange.Min.ToDateTime() && criticalDate <= dataRange.Max.ToDateTime())
							result.Add(criticalDate.ToDouble());

						offsetFromDate = nextOffset;
					}
				}

				// Stops before AddDays(1) on the last representable day, which would otherwise
				// throw.
				if (date.Date == DateTime.MaxValue.Date) return result;
			}

			return result;
		}

		public static IList<double> GetTickValuesSkippingDays(
				IDiscontinuousDateTimeCalendar calendar, IRange dataRange, double thresholdSeconds, int labelCount, bool isDiscrete)
		{
			List<double> result = new List<double>();

			// The interval is rounded to a nice time span first, so ticks land on regular clock
			// times rather than on the raw threshold.
			double threshold = RoundingExtensions.RoundToNiceTime(thresholdSeconds.ToTimeSpan()).ToDouble();

			DateTime minDate = dataRange.Min.ToDateTime();
			DateTime maxDate = dataRange.Max.ToDateTime();

			IEnumerable<TimeSpanRange> businessHours = calendar.BusinessHours;

			for (DateTime date = minDate.Date; date <= maxDate.Date; date = date.AddDays(1d))
			{
				if (calendar.SkipDaysInWeek.Contains(date.DayOfWeek) || calendar.SkipDates.Contains(date.Date)) continue;

				foreach (TimeSpanRange timeRange in businessHours)
				{
					TimeSpan offsetFromDate = GetTimeSpanFromDay(date, minDate, timeRange, threshold);

					int loopIterations = 0;
					while (loopIterations++ < MaxThreshold && timeRange.Max > offsetFromDate)
					{
						DateTime criticalDate = date + offsetFromDate;
						if (criticalDate >= maxDate && date == maxDate.Date) return result;

						TimeSpan nextOffset = NextThresholdAndTimeSpan(offsetFromDate, threshold);
						DateTime nextDate = date + nextOffset;

						// In the non-discrete case each step is split into labelCount parts on the
						// calendar, rather than adding the step start itself.
						if (!isDiscrete)
						{
							result.AddRange(GetCriticalValuesForSubRange(calendar, dataRange, nextDate, criticalDate, labelCount));
						}
						else
						{
							if (criticalDate >= dataRange.Min.ToDateTime() && dataRange.Max.ToDateTime() >= criticalDate)
								result.Add(criticalDate.ToDouble());
						}

						offsetFromDate = nextOffset;
					}
				}

				if (date.Date == DateTime.MaxValue.Date) return result;
			}

			return result;
		}

		/// <summary>
		/// On the first day the first tick is moved from the range start into the range by
		/// ValueSwapper.kgy on the offset of the minimum time. On later days it stays at the range
		/// start.
		/// </summary>
		private static TimeSpan GetTimeSpanFromDay(DateTime currentDate, DateTime minDate, TimeSpanRange timeRange, double thresholdSeconds)
		{
			TimeSpan offsetFromDate = timeRange.Min;

			if (currentDate == minDate.Date)
			{
				if (timeRange.IsValueWithinRange(minDate.TimeOfDay))
				{
					offsetFromDate = timeRange.Min + ValueSwapper.RoundDownToMultiple((minDate.TimeOfDay - timeRange.Min).ToDouble(),
													 thresholdSeconds)
											 .ToTimeSpan();
				}
				else if (minDate.TimeOfDay <= timeRange.Min)
				{
					offsetFromDate = timeRange.Min;
				}
			}
			return offsetFromDate;
		}

		private static TimeSpan NextThresholdAndTimeSpan(TimeSpan currentTimeSpan, double thresholdSeconds)
		{
			TimeSpan next = currentTimeSpan + thresholdSeconds.ToTimeSpan();
			return next;
		}

		public static decimal CountTicksBetween(IDiscontinuousDateTimeCalendar calendar, IRange dataRange, double thresholdSeconds, double screenValue)
		{
			double thresholdNorm = RoundingExtensions.RoundToNiceTime(thresholdSeconds.ToTimeSpan()).ToDouble();

			IEnumerable<TimeSpanRange> businessHours = calendar.BusinessHours;

			double businessHoursPerDay = businessHours.Sum(x => x.Diff.ToDouble());
			DateTime screenDate = screenValue.ToDateTime();
			// Whole business days between DateTime.MinValue and the screen date, e.g. 16 business
			// hours over 8 hours a day gives 2.
			int numberDays = (int)(calendar.GetDiffBetweenValues(DateTime.MinValue, screenDate, true) / businessHoursPerDay);

			int ticksPerDay = 0;
			int screenValueOffsetTicks = 0;

			foreach (TimeSpanRange timeRange in businessHours)
			{
				// Ticks already passed inside the range holding the screen time, added to the
				// ticks of the earlier ranges that day.
				if (timeRange.IsValueWithinRange(screenDate.TimeOfDay))
				{
					screenValueOffsetTicks =
						ticksPerDay +
						(int)(ValueSwapper.RoundDownToMultiple((screenDate.TimeOfDay - timeRange.Min).ToDouble(), thresholdNorm) / thresholdNorm);
				}

				ticksPerDay +=
					(int)(ValueSwapper.RoundDownToMultiple(timeRange.Diff.ToDouble(), thresholdNorm) / thresholdNorm);
			}

			// Total ticks equal ticks per day times whole days, plus the ticks into the current
			// day.
			return (decimal)(ticksPerDay * numberDays + screenValueOffsetTicks);
		}

		public static string FormatDateLabel(IDiscontinuousDateTimeCalendar calendar, DateTime dateTime)
		{
			string stringValue;

			if (dateTime == calendar.GetClosestBiggerDate(new DateTime(dateTime.Year, 1, 1)))
				stringValue = dateTime.ToString(StringResources.GetString(31974));
			else if (dateTime == calendar.GetClosestBiggerDate(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day)))
				stringValue = dateTime.ToString(StringResources.GetString(31979));
			else
				stringValue = dateTime.ToString(StringResources.GetString(31985));

			return stringValue;
		}

		private static IList<double> GetCriticalValuesForSubRange(IDiscontinuousDateTimeCalendar calendar, IRange dataRange, DateTime startDate, DateTime endDate, int labelCount)
		{
			List<double> result = new List<double>();

			// Business time from endDate to startDate split into labelCount equal parts; the loop
			// adds the labelCount minus 1 inner points.
			double subRangeThreshold = (calendar.GetDiffBetweenValues(DateTime.MinValue, startDate, true) - calendar.GetDiffBetweenValues(DateTime.MinValue, endDate, true)) / labelCount;

			for (int i = 1; i < labelCount; i++)
			{
				DateTime newDate = calendar.GetValueByOffset(endDate, subRangeThreshold * i);

				if (newDate >= dataRange.Min.ToDateTime() && dataRange.Max.ToDateTime() >= newDate)
					result.Add(newDate.ToDouble());
			}

			return result;
		}
	}
