/*
 * Hit-tests a ternary error bar series and reports the error range at the hit. The base ternary
 * test runs with the radius widened by the point marker size and without interpolation. On a hit,
 * the series' LowError and HighError sizes become absolute bounds along the axis chosen by
 * ErrorDirection and are stored in the result.
 */
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class TernaryErrorSeriesHitTestProvider : TernarySeriesHitTestProvider
    {
        public TernaryErrorSeriesHitTestProvider(TernaryErrorBarRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var lowError = ((TernaryErrorBarRenderableSeries)this.RenderableSeries).LowError;
            var highError = ((TernaryErrorBarRenderableSeries)this.RenderableSeries).HighError;
            var errorDirection = ((TernaryErrorBarRenderableSeries)this.RenderableSeries).ErrorDirection;
            var result = base.HitTestInternal(rawPoint, this.GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), false);

            // An empty or missed result goes back without error values.
            if (result.IsEmpty() || !result.IsHit)
            {
                return result;
            }
            // A direction outside these three cases leaves the raw error sizes in ErrorLow and
            // ErrorHigh.
            switch (errorDirection)
            {
                case ErrorDirection.XAxis:
                    {
                        // The unboxing cast requires the stored value to be a boxed double; the
                        // same holds for the Y and Z cases.
                        var hitXValue = (double)result.XValue;
                        SetErrorValues(hitXValue, ref lowError, ref highError);
                    }
                    break;
                case ErrorDirection.YAxis:
                    {
                        var hitYValue = (double)result.YValue;
                        SetErrorValues(hitYValue, ref lowError, ref highError);
                    }
                    break;
                case ErrorDirection.ZAxis:
                    {
                        var hitZValue = (double)result.ZValue;
                        SetErrorValues(hitZValue, ref lowError, ref highError);
                    }
                    break;
            }
            result.ErrorLow = lowError;
            result.ErrorHigh = highError;

            return result;
        }

        /// <summary>
        /// Turns sizes into bounds, e.g. hit value 10 with low 2 and high 3 gives ErrorLow 8 and
        /// ErrorHigh 13.
        /// </summary>
        private void SetErrorValues(double hitValue, ref double errorLow, ref double errorHigh)
        {
            errorLow = hitValue - errorLow;
            errorHigh = hitValue +errorHigh;
        }
    }
}
