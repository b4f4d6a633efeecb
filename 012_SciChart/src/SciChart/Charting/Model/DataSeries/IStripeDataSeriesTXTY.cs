/*
 * Typed stripe series contract: XValues and X1Values are redeclared as IList<TX>, hiding the
 * untyped lists, while YValue and Y1Value are single settable values, not lists.
 */
using SciChart.Core.Framework;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;

namespace SciChart.Charting.Model.DataSeries
{
    public interface IStripeDataSeries<TX, TY> : IStripeDataSeries, IDataSeries
                                                 where TX : IComparable
                                                 where TY : IComparable
    {
        new IList<TX> XValues { get; }
        
        new IList<TX> X1Values { get; }

        TY YValue { get; set; }

        TY Y1Value { get; set; }

        /// <summary>
        /// Typed indexer returning a StripeValue&lt;TX&gt; for position i.
        /// </summary>
        StripeValue<TX> this[int i] { get; }
    }
}
