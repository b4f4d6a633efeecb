using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// A column series stacked on the column series of its <see cref="StackedGroupId"/> added
    /// before it; the groups at an X stand side by side. The surface's stacked column wrapper lays
    /// out and draws the stacks.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class StackedColumnRenderableSeries : BaseColumnRenderableSeries, IStackedColumnRenderableSeries
    {
        public static readonly DependencyProperty StackedGroupIdProperty = DependencyProperty.Register("StackedGroupId", typeof(string), typeof(StackedColumnRenderableSeries), new PropertyMetadata("DefaultStackedGroupId", OnStackedGroupIdChanged));

        public static readonly DependencyProperty IsOneHundredPercentProperty = DependencyProperty.Register("IsOneHundredPercent", typeof(bool), typeof(StackedColumnRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        public static readonly DependencyProperty SpacingProperty = DependencyProperty.Register("Spacing", typeof(double), typeof(StackedColumnRenderableSeries), new PropertyMetadata(0.1d, OnInvalidateParentSurface));

        private readonly string _stackedSeriesId = Guid.NewGuid().ToString();

        public StackedColumnRenderableSeries()
        {
            DefaultStyleKey = typeof(StackedColumnRenderableSeries);
            SetCurrentValue(DataPointWidthProperty, 0.6d);
            SetCurrentValue(DataLabelProviderProperty, new StackedColumnDataLabelProvider());
            HitTestProvider = new StackedColumnSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new StackedColumnSeriesDrawingProvider(this) };
        }

        public string StackedGroupId
        {
            get { return (string)GetValue(StackedGroupIdProperty); }
            set { SetValue(StackedGroupIdProperty, value); }
        }

        /// <summary>
        /// When set, the columns of the group show each value as its share of the group's total.
        /// </summary>
        public bool IsOneHundredPercent
        {
            get { return (bool)GetValue(IsOneHundredPercentProperty); }
            set { SetValue(IsOneHundredPercentProperty, value); }
        }

        /// <summary>
        /// The gap in pixels between the groups at an X.
        /// </summary>
        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        public string StackedSeriesId
        {
            get { return _stackedSeriesId; }
        }

        /// <summary>
        /// The stacked column series of the surface, or null off a surface.
        /// </summary>
        public IStackedColumnsWrapper Wrapper
        {
            get { return (GetParentSurface() as SciChartSurface)?.StackedColumnsWrapper; }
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
            // Columns stand on zero.
            return yRange.IsDefined ? new DoubleRange(Math.Min(yRange.Min, 0d), Math.Max(yRange.Max, 0d)) : yRange;
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return IsOneHundredPercent ? new OneHundredPercentStackedSeriesInfo(this, hitTestInfo) : new XyStackedSeriesInfo(this, hitTestInfo);
        }

        private static void OnStackedGroupIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (StackedColumnRenderableSeries)d;
            series.Wrapper?.MoveSeriesToAnotherGroup(series, e.OldValue as string, e.NewValue as string);
            series.OnInvalidateParentSurface();
        }
    }
}
