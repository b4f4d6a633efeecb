namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.Windows.Media;

    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries;

    /// <summary>
    /// Model View implementation of <see cref="FastMarketProfileRenderableSeries"/>
    /// </summary>
    public class MarketProfileRenderableSeriesViewModel : BaseRenderableSeriesViewModel
    {

        /// <summary>
        /// Underlying field for <see cref="TickSize"/>
        /// </summary>
        private double _tickSize = 0.3;

        /// <summary>
        /// Underlying field for <see cref="MarketProfileSeriesHelper"/>
        /// </summary>
        private MarketProfileSeriesHelper _marketProfileSeriesHelper = new MarketProfileSeriesHelper();

        /// <summary>
        /// This is left at 0, so the market profile consumes no viewport width until a value is
        /// set. The value is read as a percentage of the viewport width.
        /// </summary>
        private double _marketProfileWidth;
        /// <summary>
        /// The default of 0 means bars are drawn with no vertical offset from the bottom of the
        /// viewport.
        /// </summary>
        private double _verticalBarOffset;

        #region Properties

        /// <summary>
        /// Gets or sets the Market Profile Series helper.
        /// </summary>
        public MarketProfileSeriesHelper MarketProfileSeriesHelper
        {
            get { return _marketProfileSeriesHelper; }
            // Every instance starts with its own helper object. The setter can replace it, and
            // null is not rejected here.
            set { SetValue(ref _marketProfileSeriesHelper, value, "MarketProfileSeriesHelper"); }
        }

        /// <summary>
        /// Gets or sets the width, as a percentage of the current viewport width, which the Market Profile will consume.
        /// </summary>
        public double MarketProfileWidth
        {
            get { return _marketProfileWidth; }
            set { SetValue(ref _marketProfileWidth, value, "MarketProfileWidth"); }
        }

        /// <summary>
        /// Gets or sets the vertical offset from the bottom of the viewport to draw each bar.
        /// Useful for providing some seperation between bars when visible range changes.
        /// Set to 0 for no offset
        /// </summary>
        public double VerticalBarOffset
        {
            get { return _verticalBarOffset; }
            set { SetValue(ref _verticalBarOffset, value, "VerticalBarOffset"); }
        }

        /// <summary>
        /// Gets or sets the Stroke color for the Ask Market Profile
        /// </summary>
        public Brush StrokeAsk
        {
            get { return _strokeAsk; }
            set { SetValue(ref _strokeAsk, value, "StrokeAsk"); }
        }

        /// <summary>
        /// Gets or sets the Stroke color for the Bid Market Profile.
        /// </summary>
        public Brush StrokeBid
        {
            get { return _strokeBid; }
            set { SetValue(ref _strokeBid, value, "StrokeBid"); }
        }

        /// <summary>
        /// Gets or sets the fill color for the Ask Market Profile
        /// </summary>
        public Brush FillAsk
        {
            get { return _fillAsk; }
            set { SetValue(ref _fillAsk, value, "FillAsk"); }
        }

        /// <summary>
        /// Gets or sets the Fill color for the Bid Market Profile.
        /// </summary>
        public Brush FillBid
        {
            get { return _fillBid; }
            set { SetValue(ref _fillBid, value, "FillBid"); }
        }

        /// <summary>
        /// By default the ask side is drawn in green and the bid side in red, for both stroke and
        /// fill. These are the shared frozen Brushes instances.
        /// </summary>
        private Brush _strokeAsk = Brushes.Green;
        private Brush _strokeBid = Brushes.Red;
        private Brush _fillAsk = Brushes.Green;
        private Brush _fillBid = Brushes.Red;

        /// <summary>
        /// Gets or sets the tick size
        /// </summary>
        public double TickSize
        {
            get { return _tickSize; }
            // The default tick size is 0.3. A value of zero or below is not rejected here, so any
            // check on it is left to the view.
            set { SetValue(ref _tickSize, value, "TickSize"); }
        }

        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            // Market profiles derive from BaseRenderableSeriesViewModel directly, so this model
            // has no data-label settings.
            get { return typeof(FastMarketProfileRenderableSeriesForMvvm); }
        }

        #endregion

    }
}
