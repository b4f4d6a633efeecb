using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// A mountain series stacked on the mountain series of its <see cref="StackedGroupId"/> added
    /// before it; the surface's stacked mountain wrapper draws the stacks.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class StackedMountainRenderableSeries : BaseMountainRenderableSeries, IStackedMountainRenderableSeries
    {
        public static readonly DependencyProperty StackedGroupIdProperty = DependencyProperty.Register("StackedGroupId", typeof(string), typeof(StackedMountainRenderableSeries), new PropertyMetadata("DefaultStackedGroupId", OnStackedGroupIdChanged));

        public static readonly DependencyProperty IsOneHundredPercentProperty = DependencyProperty.Register("IsOneHundredPercent", typeof(bool), typeof(StackedMountainRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        private readonly string _stackedSeriesId = Guid.NewGuid().ToString();

        public StackedMountainRenderableSeries()
        {
            DefaultStyleKey = typeof(StackedMountainRenderableSeries);
            SetCurrentValue(DataLabelProviderProperty, new StackedMountainDataLabelProvider());
            HitTestProvider = new StackedMountainSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new StackedMountainSeriesDrawingProvider(this) };
        }

        public string StackedGroupId
        {
            get { return (string)GetValue(StackedGroupIdProperty); }
            set { SetValue(StackedGroupIdProperty, value); }
        }

        /// <summary>
        /// When set, the mountains of the group show each value as its share of the group's total.
        /// </summary>
        public bool IsOneHundredPercent
        {
            get { return (bool)GetValue(IsOneHundredPercentProperty); }
            set { SetValue(IsOneHundredPercentProperty, value); }
        }

        public string StackedSeriesId
        {
            get { return _stackedSeriesId; }
        }

        /// <summary>
        /// The stacked mountain series of the surface, or null off a surface.
        /// </summary>
        public IStackedMountainsWrapper Wrapper
        {
            get { return (GetParentSurface() as SciChartSurface)?.StackedMountainsWrapper; }
        }

        /// <summary>
        /// The wrapper draws the stacks once every series of the surface has asked.
        /// </summary>
        protected override void InternalDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            Wrapper?.DrawStackedSeries(renderContext);
        }

        /// <summary>
        /// The range of the stacked tops and bottoms of the group in the X range.
        /// </summary>
        public override IRange GetYRange(IRange xRange, bool getPositiveRange)
        {
            var wrapper = Wrapper;
            if (DataSeries == null || wrapper == null)
            {
                return base.GetYRange(xRange, getPositiveRange);
            }

            var yRange = wrapper.CalculateYRange(this, DataSeries.GetIndicesRange(xRange), getPositiveRange);
            return yRange.IsDefined ? new DoubleRange(Math.Min(yRange.Min, ZeroLineY), Math.Max(yRange.Max, ZeroLineY)) : yRange;
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return IsOneHundredPercent ? new OneHundredPercentStackedSeriesInfo(this, hitTestInfo) : new XyStackedSeriesInfo(this, hitTestInfo);
        }

        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && Stroke.A > 0) || Fill != null);
        }

        private static void OnStackedGroupIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (StackedMountainRenderableSeries)d;
            series.Wrapper?.MoveSeriesToAnotherGroup(series, e.OldValue as string, e.NewValue as string);
            series.OnInvalidateParentSurface();
        }
    }
}
