/*
 * Ternary-plot series over an XYZ data series of doubles, whose main logic here is hit testing
 * against three ternary axes. HitTest requires render pass data and a non-empty series.
 * NearestHitResult then turns the mouse pixel into three data values with GetHitDataValue, and
 * FindClosestPoint picks the data point nearest those values. GetHitTestInfo measures the pixel
 * distance to that point to decide IsHit. Both the value conversion and the distance check use the
 * calculators of CurrentRenderPassData, so render pass data must be set before hit testing.
 */
using System;
using System.Windows;
using Quasalia.Licensing.Core;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries.RenderPassData;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Numerics;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    [QuasaliaLicenseProvider(typeof (QuasaliaCoreLicenseProvider))]
    public class TernaryRenderableSeries : BaseRenderableSeries, ITernaryRenderableSeries
    {
        public TernaryRenderableSeries()
        {
            DefaultStyleKey = typeof (TernaryRenderableSeries);
            // SetCurrentValue changes the effective value without becoming a local value, so a
            // style or binding on ResamplingModeProperty is not replaced.
            SetCurrentValue(ResamplingModeProperty, ResamplingMode.None);
            
        }

        /// <summary>
        /// The three axes are plain fields, not dependency properties, so assigning one raises no
        /// change notification and triggers no redraw.
        /// </summary>
        private ITernaryAxis yAxis;
        public ITernaryAxis YAxis
        {
            get { return yAxis; }
            set { yAxis = value; }
        }

        private ITernaryAxis xAxis;
        public ITernaryAxis XAxis
        {
            get{return xAxis;}
            set { xAxis = value; }
        }
        private ITernaryAxis zAxis;
        public ITernaryAxis ZAxis
        {
            get { return zAxis; }
            set { zAxis = value; }
        }

        public new TernaryRenderPassData CurrentRenderPassData
        {
            // A hard cast: null passes through as null, but render pass data of any other type
            // throws InvalidCastException.
            get { return (TernaryRenderPassData) base.CurrentRenderPassData; }
        }

        public IXyzDataSeries<double, double, double> DataSeries
        {
            // The getter casts the stored value, so a data series that is not an XYZ series of
            // doubles throws when read.
            get { return (IXyzDataSeries<double,double,double>) GetValue(DataSeriesProperty); }
            set { this.ThreadSafeSetValue(DataSeriesProperty, value); }
        }

        internal override bool IsValidForDrawing
        {
            get
            {
                var isValid = GetIsValidForDrawing();
                return isValid;
            }
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return new TernarySeriesInfo(this, hitTestInfo);
        }

        protected override bool GetIsValidForDrawing()
        {
            // DataSeries is tested for null before HasValues is read; all four conditions must
            // hold for drawing.
            return DataSeries != null && DataSeries.HasValues && IsVisible && CurrentRenderPassData != null;
        }
        protected void UsePointMarkerPaletteProvider(IPaletteProvider provider, IPointMarker pointMarker, int index)
        {
            // Only a palette provider that also implements IPointMarkerPaletteProvider has an
            // effect; metadata is passed as null when the series has none.
            if (PaletteProvider != null && PaletteProvider is IPointMarkerPaletteProvider)
            {
                var pointMarkerPP = PaletteProvider as IPointMarkerPaletteProvider;
                var pointMetaData = DataSeries.HasMetadata ? DataSeries.Metadata[index] : null;
                var info = pointMarkerPP.OverridePointMarker(this, index, pointMetaData);
                if (info != null)
                {
                    // A null Stroke or Fill in the override keeps the marker's current value.
                    pointMarker.Stroke = info.Value.Stroke ?? pointMarker.Stroke;
                    pointMarker.Fill = info.Value.Fill ?? pointMarker.Fill;
                }
            }
        }

        protected bool IsValidCoord(Point coord)
        {
            // Only a point with both X and Y NaN counts as invalid; one numeric component is
            // enough.
            return !double.IsNaN(coord.X) || !double.IsNaN(coord.Y);
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            var hit = HitTestInfo.Empty;

            if (CurrentRenderPassData != null)
            {
                if (DataSeries != null)
                {
                    if (DataSeries.HasValues)
                    {
                        // The radius grows by half the stroke thickness, so radius 5 with
                        // thickness 2 gives 6.
                        var inflate = hitTestRadius + StrokeThickness / 2;

                        hit = HitTestInternal(rawPoint, inflate, interpolate);
                    }
                }
            }

            return hit;
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // Always a nearest search with the Y-distance flag false; interpolate is not passed
            // on.
            var hti = NearestHitResult(rawPoint, hitTestRadius, SearchMode.Nearest, false);
            return hti;
        }

        protected override HitTestInfo NearestHitResult(Point mouseRawPoint, double hitTestRadiusInPixels, SearchMode searchMode,
            bool considerYCoordinateForDistanceCalculation)
        {
            if (double.IsNaN(hitTestRadiusInPixels))
            {
                throw new ArgumentException("hitTestRadiusInPixels is NAN");
            }
            
            Tuple<IComparable, IComparable, IComparable> hitDataValue = GetHitDataValue(mouseRawPoint);

            var currentDataSeries = DataSeries;
            // A radius of exactly zero is replaced by DefaultHitTestRadius, while NaN has already
            // thrown above.
            if (hitTestRadiusInPixels.CompareTo(0) == 0)
            {
                hitTestRadiusInPixels = this.DefaultHitTestRadius;
            }
            // The casts unbox, which works because GetHitDataValue converts each value to the type
            // of the series' first value, here double.
            int nearestPointIndex = FindClosestPoint((double)hitDataValue.Item1, (double)hitDataValue.Item2, (double)hitDataValue.Item3);
            // An empty series gives index -1; a point whose Y value is not IsDefined also yields
            // HitTestInfo.Empty.
            var hitTestResult = nearestPointIndex == -1 || !(currentDataSeries.YValues[nearestPointIndex]).IsDefined() ? HitTestInfo.Empty
             : GetHitTestInfo(nearestPointIndex, mouseRawPoint, hitTestRadiusInPixels, null);

            return hitTestResult;
        }

        /// <summary>
        /// Linear scan by the sum of absolute differences; for point (20, 30, 50) and target (25,
        /// 30, 45) the sum is 5+0+5=10. Strict less-than keeps the first index on ties, and -1
        /// comes back when no sum is below double.MaxValue.
        /// </summary>
        protected int FindClosestPoint(double xValue, double yValue, double zValue)
        {
            int nearestIndex = -1;
            double minDiff = double.MaxValue;
            for (int i = 0; i < DataSeries.Count; i++)
            {
                var xdiff = Math.Abs(DataSeries.XValues[i] - xValue);
                var ydiff = Math.Abs(DataSeries.YValues[i] - yValue);
                var zdiff = Math.Abs(DataSeries.ZValues[i] - zValue);
                double cumulativediff = xdiff + ydiff + zdiff;
                if (cumulativediff < minDiff)
                {
                    minDiff = cumulativediff;
                    nearestIndex = i;
                }
            }
            return nearestIndex;
        }

        protected HitTestInfo GetHitTestInfo(int nearestDataPointIndex, Point rawPoint, double hitTestRadius, IComparable hitXValue)
        {
            var hitTestInfo = DataSeries.ToHitTestInfo(nearestDataPointIndex);

            lock (DataSeries.SyncRoot)
            {
                // Whenever we hit test a series, update the IsWithinDataBounds flag correctly. You can tell if something was out of the data-bounds, useful info
                // for tooltips and mouse manager
                hitTestInfo.IsWithinDataBounds = DataSeries.HasValues;
            }

            // The data point's pixel position from the render pass calculators serves as both
            // HitTestPoint and Y1HitTestPoint.
            var intersectionCoord = this.CurrentRenderPassData.Calculators.GetIntersectionCoord(DataSeries, nearestDataPointIndex);
            hitTestInfo.HitTestPoint = hitTestInfo.Y1HitTestPoint = intersectionCoord;
            double dist = PointUtil.Distance(intersectionCoord, rawPoint);
            // Strictly less: with the point at (100, 100) and the mouse at (103, 104) the distance
            // is 5, a hit for radius 6 but not for radius 5.
            hitTestInfo.IsHit = dist < hitTestRadius;

            return hitTestInfo;
        }

        protected Tuple<IComparable, IComparable, IComparable> GetHitDataValue(Point rawPoint)
        {
            var series = DataSeries;
            var longitude = CurrentRenderPassData.Calculators.GetXCoordCalculatorForXAxis().GetDataValue(rawPoint.X);
            var latitude = CurrentRenderPassData.Calculators.GetYCoordCalculatorForZAxis().GetDataValue(rawPoint.Y);
            // With longitude 50 and latitude 40 the half-gap is (100-40)/2=30, giving left 20 and
            // right 100-80=20; left plus right always equals latitude.
            var left = longitude - ((100 - latitude) / 2);
            var right = 100 - (longitude + ((100 - latitude) / 2));
            var temp = CurrentRenderPassData.Calculators.GetYCoordCalculatorForYAxis().GetDataValue(rawPoint.Y);
            // If any of the three components is negative, all three become -1.
            if (left < 0 || right < 0 || temp < 0)
            {
                left = right = temp = -1;
            }
                // Reads index 0 of each value list, so the series must have at least one value;
                // HitTest checks HasValues first.
                var xValue = ConverterUtils.ConvertToType(left, series.XValues[0].GetType());
                var yValue = ConverterUtils.ConvertToType(temp, series.YValues[0].GetType());
                var zValue = ConverterUtils.ConvertToType(right, series.ZValues[0].GetType());
              
            

            return new Tuple<IComparable, IComparable, IComparable>(xValue, yValue, zValue);
        }

        public override void OnInvalidateParentSurface()
        {
            // Does nothing when Services is null.
            if (Services != null)
            {
                Services.GetService<ISciChartTernarySurface>().InvalidateElement();
            }
        }

        protected ISciChartTernarySurface GetParentSurface()
        {
            if (Services == null)
            {
                return null;
            }
            // Null only when Services is null.
            return Services.GetService<ISciChartTernarySurface>();
        }

        protected override void InternalDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
        }

        /// <summary>
        /// Explicit interface members that map onto the element's own Style and DataContext.
        /// </summary>
        Style IRenderableSeries.Style { get => this.Style; set => this.Style = value; }
        object IRenderableSeries.DataContext { get => this.DataContext; set => this.DataContext = value; }
    }
}
