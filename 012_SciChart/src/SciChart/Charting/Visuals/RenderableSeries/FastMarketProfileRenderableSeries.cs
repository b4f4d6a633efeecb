using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries;
using SciChart.Data.Model;
using SciChart.Drawing.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Market-profile series: bid and ask bars drawn by MarketProfileSeriesDrawingProvider, with
    /// index lookup and tick size held by a MarketProfileSeriesHelper that this series keeps in
    /// step with its own TickSize.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastMarketProfileRenderableSeries : BaseRenderableSeries, IMarketProfileRenderableSeries
    {
        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.MarketProfileSeriesHelper" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty MarketProfileSeriesHelperProperty = DependencyProperty.Register("MarketProfileSeriesHelper", typeof(MarketProfileSeriesHelper), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(null, OnMarketProfileSeriesHelperChanged));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.TickSize" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TickSizeProperty = DependencyProperty.Register("TickSize", typeof(double), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(0.3, OnTickSizeChanged));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.MarketProfileWidth" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty MarketProfileWidthProperty = DependencyProperty.Register("MarketProfileWidth", typeof(double), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(0.0, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.StrokeAsk" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty StrokeAskProperty = DependencyProperty.Register("StrokeAsk", typeof(Brush), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(Brushes.Green, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.StrokeBid" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty StrokeBidProperty = DependencyProperty.Register("StrokeBid", typeof(Brush), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(Brushes.Red, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.FillAsk" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty FillAskProperty = DependencyProperty.Register("FillAsk", typeof(Brush), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(Brushes.Green, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.FillBid" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty FillBidProperty = DependencyProperty.Register("FillBid", typeof(Brush), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(Brushes.Red, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="P:SciChart.Charting.Visuals.RenderableSeries.FastMarketProfileRenderableSeries.VerticalBarOffset" /> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty VerticalBarOffsetProperty = DependencyProperty.Register("VerticalBarOffset", typeof(double), typeof(FastMarketProfileRenderableSeries), new PropertyMetadata(0.0, OnInvalidateParentSurface));

        /// <summary>
        /// Backing field for <see cref="HitTestProvider" />
        /// </summary>
        private IHitTestProvider hitTestProvider;

        /// <summary>
        /// Backing field for <see cref="DrawingProviders" />
        /// </summary>
        private IEnumerable<ISeriesDrawingProvider> drawingProviders;

        /// <summary>
        /// Defines the askLine
        /// </summary>
        private readonly Line askLine;

        /// <summary>
        /// Defines the bidLine
        /// </summary>
        private readonly Line bidLine;

        /// <summary>
        /// Initializes a new instance of the <see cref="FastMarketProfileRenderableSeries" /> class in C#
        /// </summary>
        public FastMarketProfileRenderableSeries()
        {
            // The helper is set before anything else so the change callback subscribes to it and
            // pushes the default TickSize of 0.3 into it; SetCurrentValue keeps a later binding or
            // style on the property from being overwritten.
            SetCurrentValue(MarketProfileSeriesHelperProperty, new MarketProfileSeriesHelper());
            askLine = new Line();
            bidLine = new Line();
            // The ask and bid lines bind their thickness and opacity to this series and their
            // strokes to StrokeAsk and StrokeBid, so restyling the series restyles both lines
            // without extra code.
            AskLine.Databind(Shape.StrokeThicknessProperty, this, StrokeThicknessProperty.Name);
            BidLine.Databind(Shape.StrokeThicknessProperty, this, StrokeThicknessProperty.Name);
            AskLine.Databind(Shape.StrokeProperty, this, StrokeAskProperty.Name);
            BidLine.Databind(Shape.StrokeProperty, this, StrokeBidProperty.Name);
            AskLine.Databind(UIElement.OpacityProperty, this, UIElement.OpacityProperty.Name);
            BidLine.Databind(UIElement.OpacityProperty, this, UIElement.OpacityProperty.Name);
            // The hit-test and drawing providers are created here, after the helper, because both
            // take this series and the drawing provider relies on the helper and brushes set
            // above.
            HitTestProvider = new DefaultHitTestProvider<FastMarketProfileRenderableSeries>(this);
            DrawingProviders = new[]
            {
                new MarketProfileSeriesDrawingProvider(this)
            };
        }

        /// <summary>
        /// Gets or sets the HitTest Provider
        /// </summary>
        public override IHitTestProvider HitTestProvider
        {
            get
            {
                return this.hitTestProvider;
            }

            protected set
            {
                this.hitTestProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets the DrawingProviders
        /// </summary>
        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get
            {
                return this.drawingProviders;
            }

            protected set
            {
                this.drawingProviders = value;
            }
        }

        /// <summary>
        /// Gets or sets the MarketProfileSeriesHelper
        /// </summary>
        public MarketProfileSeriesHelper MarketProfileSeriesHelper
        {
            get
            {
                return (MarketProfileSeriesHelper)GetValue(MarketProfileSeriesHelperProperty);
            }
            set
            {
                SetValue(MarketProfileSeriesHelperProperty, value);
            }
        }

        /// <summary>
        /// Gets the AskLine
        /// </summary>
        public Line AskLine
        {
            get
            {
                return this.askLine;
            }
        }

        /// <summary>
        /// Gets the BidLine
        /// </summary>
        public Line BidLine
        {
            get
            {
                return this.bidLine;
            }
        }

        /// <summary>
        /// Gets or sets the TickSize
        /// </summary>
        public double TickSize
        {
            get
            {
                return (double)GetValue(TickSizeProperty);
            }
            set
            {
                SetValue(TickSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarketProfileWidth
        /// </summary>
        public double MarketProfileWidth
        {
            get
            {
                return (double)GetValue(MarketProfileWidthProperty);
            }
            set
            {
                SetValue(MarketProfileWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the VerticalBarOffset
        /// </summary>
        public double VerticalBarOffset
        {
            get
            {
                return (double)GetValue(VerticalBarOffsetProperty);
            }
            set
            {
                SetValue(VerticalBarOffsetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FillBid
        /// </summary>
        public Brush FillBid
        {
            get
            {
                return (Brush)GetValue(FillBidProperty);
            }
            set
            {
                SetValue(FillBidProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FillAsk
        /// </summary>
        public Brush FillAsk
        {
            get
            {
                return (Brush)GetValue(FillAskProperty);
            }
            set
            {
                SetValue(FillAskProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeBid
        /// </summary>
        public Brush StrokeBid
        {
            get
            {
                return (Brush)GetValue(StrokeBidProperty);
            }
            set
            {
                SetValue(StrokeBidProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeAsk
        /// </summary>
        public Brush StrokeAsk
        {
            get
            {
                return (Brush)GetValue(StrokeAskProperty);
            }
            set
            {
                SetValue(StrokeAskProperty, value);
            }
        }

        /// <summary>
        /// The GetIsValidForDrawing
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />
        /// </returns>
        protected override bool GetIsValidForDrawing()
        {
            // Drawing is refused while the helper is null, because GetIndicesRange and the drawing
            // provider both go through it; this depends on the base checks as well.
            return MarketProfileSeriesHelper != null && base.GetIsValidForDrawing();
        }

        /// <summary>
        /// The GetIndicesRange
        /// </summary>
        /// <param name="xRange">The xRange<see cref="IRange" /></param>
        /// <returns>The <see cref="IndexRange" /></returns>
        public override IndexRange GetIndicesRange(IRange xRange)
        {
            // Index lookup is left to the helper, which sees TickSize, so the visible range
            // follows the tick grid and not only the raw X values; a null helper throws here.
            return MarketProfileSeriesHelper.GetIndexRange(DataSeries, xRange);
        }

        /// <summary>
        /// Called when the helper's tick size changes
        /// </summary>
        /// <param name="sender">The sender<see cref="object" /></param>
        /// <param name="e">The e<see cref="EventArgs" /></param>
        private void OnHelperTickSizeChanged(object sender, EventArgs e)
        {
            // A tick size change in the helper changes bar layout, so the whole parent surface is
            // redrawn; null is passed because no event args are needed.
            OnInvalidateParentSurface(null);
        }

        /// <summary>
        /// Called when the MarketProfileSeriesHelper changes
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject" /></param>
        /// <param name="e">The e<see cref="DependencyPropertyChangedEventArgs" /></param>
        private static void OnMarketProfileSeriesHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The handler moves the TickSizeChanged subscription from the old helper to the new
            // one so a replaced helper no longer redraws this series and is not held alive by it.
            FastMarketProfileRenderableSeries rs = d as FastMarketProfileRenderableSeries;
            if (rs != null)
            {
                var oldValue = e.OldValue as MarketProfileSeriesHelper;
                if (oldValue != null)
                {
                    oldValue.TickSizeChanged -= rs.OnHelperTickSizeChanged;
                }

                var newValue = e.NewValue as MarketProfileSeriesHelper;
                if (newValue != null)
                {
                    newValue.TickSizeChanged += rs.OnHelperTickSizeChanged;
                    // The new helper takes the series' TickSize right away, so a helper swapped in
                    // later never keeps a stale tick size; this assignment may raise
                    // TickSizeChanged and start a redraw.
                    newValue.TickSize = rs.TickSize;
                }
            }
        }

        /// <summary>
        /// Called when the TickSize changes
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject" /></param>
        /// <param name="e">The e<see cref="DependencyPropertyChangedEventArgs" /></param>
        private static void OnTickSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // TickSize flows one way, from the series into the helper; with a null helper the
            // value is only stored and pushed once a helper is set.
            FastMarketProfileRenderableSeries fastMarketProfileRenderableSeries = d as FastMarketProfileRenderableSeries;
            if (fastMarketProfileRenderableSeries != null)
            {
                if (fastMarketProfileRenderableSeries.MarketProfileSeriesHelper != null)
                    fastMarketProfileRenderableSeries.MarketProfileSeriesHelper.TickSize = fastMarketProfileRenderableSeries.TickSize;
            }
        }
   }
}
