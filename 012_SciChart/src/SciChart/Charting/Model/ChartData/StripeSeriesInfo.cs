/*
 * Holds hit-test details for a stripe-shaped series. It keeps a second X/Y value pair alongside
 * the base point and places the tooltip anchor at the middle of the stripe's leading edge. Each
 * setter announces both the raw and the formatted property, so bound text refreshes.
 */
namespace SciChart.Charting.Model.ChartData
{
    using System;
    using System.Windows;

    using SciChart.Charting.Visuals.RenderableSeries;

    public class StripeSeriesInfo : SeriesInfo
    {
        private IComparable _x1Value;
        private IComparable _y1Value;

        public StripeSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
            X1Value = hitTestInfo.X1Value;
            Y1Value = hitTestInfo.Y1Value;

            // A Rect built from two corner points takes the smaller coordinates as Left and Top.
            // For example, (10,50) and (30,20) give Left 10, Top 20, Width 20 and Height 30, so a
            // horizontal chart anchors at (20,20).
            Rect stripeRect = new Rect(hitTestInfo.HitTestPoint, hitTestInfo.Y1HitTestPoint);

            if (!this.RenderableSeries.CurrentRenderPassData.IsVerticalChart)
            {
                this.XyCoordinate = new Point(stripeRect.Left + (stripeRect.Width / 2), stripeRect.Top);
            }
            else
            {
                // On a vertical chart the same stripe anchors at the middle of its left edge:
                // (10,35) in the example above.
                this.XyCoordinate = new Point(stripeRect.Left, stripeRect.Top + (stripeRect.Height / 2));
            }
        }

        public IComparable X1Value
        {
            get
            {
                return this._x1Value;
            }

            set
            {
                this._x1Value = value;
                // FormattedX1Value has no setter of its own, so this notice is what refreshes it.
                base.OnPropertyChanged(StringResources.GetString(50347));
                base.OnPropertyChanged("FormattedX1Value");
            }
        }

        public string FormattedX1Value
        {
            get
            {
                return this.GetXCursorFormattedValue(this.X1Value);
            }
        }

        public IComparable Y1Value
        {
            get
            {
                return this._y1Value;
            }

            set
            {
                this._y1Value = value;
                this.OnPropertyChanged(StringResources.GetString(50370));
                this.OnPropertyChanged("FormattedY1Value");
            }
        }

        public string FormattedY1Value
        {
            get
            {
                return this.GetYCursorFormattedValue(this.Y1Value);
            }
        }
    }
}
