/*
 * Base for animations that reshape a series' point data. On a frame with a usable point series, it
 * picks a transformation that matches the concrete point series type. It keeps that transformation
 * for all later frames, and subclasses apply it in their own Animate. The ZeroLine dependency
 * property is a comparable that defaults to 0.0. It is converted to a double and handed to each
 * new transformation as its zero line.
 */
using System;
using System.Windows;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    public abstract class PointSeriesAnimationBase : SeriesAnimationBase
    {
        public static readonly DependencyProperty ZeroLineProperty = DependencyProperty.Register("ZeroLine", typeof(IComparable), typeof(SeriesAnimationBase), new PropertyMetadata(0.0));

        private IPointSeriesTransformation _transformation;

        protected IPointSeriesTransformation Transformation
        {
            get { return _transformation; }
            private set { _transformation = value; }
        }

        public IComparable ZeroLine
        {
            get { return (IComparable)this.GetValue(ZeroLineProperty); }
            set { this.SetValue(ZeroLineProperty, value); }
        }

        protected override IRenderPassData Animate(IRenderPassData rpd, double currentProgress)
        {
            // The transformation is created once and cached. While creation yields null, for
            // example when there is no point series yet or it is a CustomPointSeries, it is tried
            // again on every frame.
            Transformation = Transformation ?? CreateTransformation(rpd, this.RenderableSeries);
            return rpd;
        }

        protected virtual IPointSeriesTransformation CreateTransformation(IRenderPassData renderPassData, IRenderableSeries renderSeries)
        {
            IPointSeriesTransformation transformation = null;
            var pSeries = renderPassData == null ? null : renderPassData.PointSeries;

            if (pSeries != null)
            {
                // The type checks run in a fixed order, and the first one that matches wins.
                // Point2DSeries and IUniformXyPointSeries come last.
                if (pSeries is XyzPointSeries)
                {
                    transformation = new XyzPointSeriesTransformation(renderSeries);
                }
                else if (pSeries is XyyPoint2DSeries)
                {
                    transformation = new XyyPointSeriesTransformation(renderSeries);
                }
                else if (pSeries is BoxPointSeries)
                {
                    transformation = new BoxPlotPointSeriesTransformation(renderSeries);
                }
                else if (pSeries is OhlcPointSeries)
                {
                    transformation = new OhlcPointSeriesTransformation(renderSeries);
                }
                else if (pSeries is HlcPointSeries)
                {
                    transformation = new HlcPointSeriesTransformation(renderSeries);
                }
                else if (pSeries is Point2DSeries)
                {
                    transformation = new Point2DSeriesTransformation<Point2DSeries>(renderSeries);
                }
                else if (pSeries is IUniformXyPointSeries)
                {
                    transformation = new Point2DSeriesTransformation<IUniformXyPointSeries>(renderSeries);
                }
                else if (!(pSeries is CustomPointSeries))
                {
                    throw new ArgumentException(string.Format("Selected PointSeries {0} can't be used with ScaleAnimation.", pSeries.GetType()));
                }
            }

            // A null result, from null data, a null point series or a CustomPointSeries, is
            // returned as is without setting a zero line.
            if (transformation != null)
                transformation.ZeroLine = ZeroLine.ToDouble();


            return transformation;
        }
    }
}
