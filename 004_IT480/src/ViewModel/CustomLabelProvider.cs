/*
 * Formats labels for a SciChart axis from date-time values. Depending on the display flag in the
 * shared GraphSettings instance, each label shows either the absolute time or the time elapsed
 * since DataAcquisitionViewModel.startTime.
 */
using IT_480.Model;
using Microsoft.Practices.Prism.Mvvm;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using System;

namespace IT_480.ViewModel
{
    public class CustomLabelProvider : LabelProviderBase
    {
        /// <summary>
        /// グラフ用設定インスタンス
        /// </summary>
        GraphSettings graphSettings = GraphSettings.Instance;

        public override String FormatLabel(IComparable dataValue)
        {
            DateTime cv = Convert.ToDateTime(dataValue);
            string time = string.Empty;
            if (graphSettings.Display.AbsoluteTime)
            {
                // Absolute mode builds month/day hour:minute:second with no zero padding, so 5
                // March 09:07:03 gives "3/5 9:7:3".
                time = cv.Month.ToString() + "/" + cv.Day.ToString() + " " +
                            cv.Hour.ToString() + ":" + cv.Minute.ToString() + ":" + cv.Second.ToString();
            }
            else
            {
                // Relative mode formats the elapsed span as "days hours:minutes:seconds"; 1 day 2
                // h 3 min 4 s after the start gives "1 2:3:4".
                TimeSpan ts = cv - DataAcquisitionViewModel.startTime;
                time = ts.Days.ToString() + " " + ts.Hours.ToString() + ":" +
                            ts.Minutes.ToString() + ":" + ts.Seconds.ToString();
            }

            return time;
        }

        public override string FormatCursorLabel(IComparable dataValue)
        {
            // The cursor label skips date formatting and uses the value's own ToString.
            return dataValue.ToString();
        }
    }
}
