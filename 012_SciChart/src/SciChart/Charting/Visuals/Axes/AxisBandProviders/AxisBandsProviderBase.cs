/*
 * Keeps a list of bands for an axis, each a range of values and a colour. It fills a rectangle
 * across the viewport for each band that overlaps the axis's visible range. Init must be given the
 * parent axis first, and without it DrawAxisBands draws nothing. The axis's current coordinate
 * calculator turns band ends into pixels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Axes.AxisBandProviders
{
    /// <summary>
    /// Draws bands of colour across the chart over ranges of its axis' values, the bands that
    /// reach into the visible range.
    /// </summary>
    public abstract class AxisBandsProviderBase<TRange> : IAxisBandsProviderBase where TRange : IRange
    {
        private readonly List<IAxisBandInfo<TRange>> _axisBands = new List<IAxisBandInfo<TRange>>();

        public IAxisCore ParentAxis { get; private set; }

        /// <summary>
        /// The bands to draw, each a range of values and a colour.
        /// </summary>
        public IList<IAxisBandInfo<TRange>> AxisBands
        {
            get { return _axisBands; }
        }

        IEnumerable<IAxisBandInfo> IAxisBandsProviderBase.AxisBands
        {
            get { return _axisBands; }
        }

        public virtual void Init(IAxisCore parentAxis)
        {
            ParentAxis = parentAxis;
        }

        /// <summary>
        /// The bands that overlap the range.
        /// </summary>
        public virtual IEnumerable<IAxisBandInfo> GetAxisBandsFor(IRange axisRange)
        {
            var range = axisRange.AsDoubleRange();
            // The overlap test includes the ends. With a visible range of 0 to 10, a band from 10
            // to 20 is kept and a band from 11 to 20 is dropped.
            return _axisBands.Where(band => band.BandRange.Max.ToDouble() >= range.Min && band.BandRange.Min.ToDouble() <= range.Max).Cast<IAxisBandInfo>().ToList();
        }

        public virtual void DrawAxisBands(IRenderContext2D renderContext, TickCoordinates tickCoords)
        {
            var calculator = ParentAxis?.GetCurrentCoordinateCalculator();
            // Drawing stops when there is no parent axis, the axis gives no calculator, or it has
            // no visible range.
            if (calculator == null || ParentAxis.VisibleRange == null)
            {
                return;
            }

            var size = renderContext.ViewportSize;
            // The axis's own IsHorizontalAxis is used when the parent is an IAxis. Otherwise the
            // code falls back to IsXAxis.
            var horizontal = (ParentAxis as IAxis)?.IsHorizontalAxis ?? ParentAxis.IsXAxis;
            foreach (var band in GetAxisBandsFor(ParentAxis.VisibleRange))
            {
                // On a flipped or reversed axis the minimum can map to the larger pixel, so from
                // may exceed to.
                var from = calculator.GetCoordinate(band.BandRange.Min.ToDouble());
                var to = calculator.GetCoordinate(band.BandRange.Max.ToDouble());
                // A brush is made for each band and disposed once its rectangle is filled.
                using (var brush = renderContext.CreateBrush(band.BandColor))
                {
                    if (horizontal)
                    {
                        // On a horizontal axis a band is a vertical strip over the full viewport
                        // height. Otherwise it is a horizontal strip over the full viewport width.
                        renderContext.FillRectangle(brush, new Point(from, 0), new Point(to, size.Height));
                    }
                    else
                    {
                        renderContext.FillRectangle(brush, new Point(0, from), new Point(size.Width, to));
                    }
                }
            }
        }
    }
}
