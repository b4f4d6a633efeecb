/*
 * Holds stripe bounds and gives a one-type form of the two-type stripe series. StripeValue stores
 * an X and X1 pair, while StripeDataSeries<TXY> fixes both base type arguments to TXY and hands
 * each constructor argument straight to the base.
 */
using System;

namespace SciChart.Charting.Model.DataSeries
{
    public class StripeValue<TX> where TX : IComparable
    {
        /// <summary>
        /// The setters assign without comparing, so X1 may end up less than X.
        /// </summary>
        private TX _x;
        private TX _x1;
        public TX X
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        public TX X1
        {
            get
            {
                return this._x1;
            }
            set
            {
                this._x1 = value;
            }
        }
    }
    public class StripeDataSeries<TXY> : StripeDataSeries<TXY, TXY> where TXY : IComparable
    {
        public StripeDataSeries(TXY[] xValues, TXY[] x1Values) : base(xValues, x1Values)
        {
        }
        /// <summary>
        /// yValue and y1Value share TXY with the X arrays, so StripeDataSeries&lt;double&gt; takes
        /// double bounds.
        /// </summary>
        public StripeDataSeries(TXY[] xValues, TXY[] x1Values, TXY yValue, TXY y1Value) : base(xValues, x1Values, yValue, y1Value)
        {
        }
        public StripeDataSeries(TXY[] xValues, TXY[] x1Values, IPointMetadata[] metadata) : base(xValues, x1Values, metadata)
        {
        }
        public StripeDataSeries(TXY[] xValues, TXY[] x1Values, TXY yValue, TXY y1Value, IPointMetadata[] metadata) : base(xValues, x1Values, yValue, y1Value, metadata)
        {
        }
    }
}
