/*
 * Pairs an acquisition time with an optional channel temperature value.
 */
using System;

namespace IT_480.ViewModel
{
    public class XYData
    {
        public DateTime AcqTime { get; set; }

        public double? TempCh { get; set; }
    }
}
