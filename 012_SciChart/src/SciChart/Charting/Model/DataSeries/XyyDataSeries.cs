/*
 * Fixes both type arguments of the generic XyyDataSeries to one comparable type T.
 */
using System;

namespace SciChart.Charting.Model.DataSeries
{
    public class XyyDataSeries<T> : XyyDataSeries<T, T> where T : IComparable
    {
        public XyyDataSeries() : base()
        {	
        }
    }
}
