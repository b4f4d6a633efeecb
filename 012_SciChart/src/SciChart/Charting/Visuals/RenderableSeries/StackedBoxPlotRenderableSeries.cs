/*
 * A box-plot series that hands its drawing, X range and Y range work to the stacked box plot
 * wrapper held by its parent SciChartSurface, and keeps only its group id, spacing and providers
 * itself. The wrapper is looked up from the parent surface on every use. While the series has no
 * such surface, drawing does nothing, both range methods return null and group changes are not
 * passed on. Changing StackedGroupId asks the wrapper to move the series from its old group to the
 * new one.
 */
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class StackedBoxPlotRenderableSeries : BaseBoxPlotRenderableSeries, IStackedBoxPlotRenderableSeries, IStackedRenderableSeries, IRenderableSeries, IRenderableSeriesBase, IDrawable, IXmlSerializable, IBarRenderableSeries
    {
        /// <summary>
        /// Set in the constructor to a one-element array holding a stacked box plot drawing
        /// provider bound to this series.
        /// </summary>
        private IEnumerable<ISeriesDrawingProvider> drawingProviders;
        private IHitTestProvider hitTestProvider;

        /// <summary>
        /// The change callback forwards the old and new group ids to the wrapper, so a change made
        /// before the series has a parent surface moves nothing.
        /// </summary>
        public static readonly DependencyProperty StackedGroupIdProperty = DependencyProperty.Register(StringResources.GetString(6106), typeof (string), typeof (StackedBoxPlotRenderableSeries), new PropertyMetadata(StringResources.GetString(6123), OnStackGroupChanged));
        /// <summary>
        /// Defaults to 1.0; any change invalidates the parent surface so it redraws.
        /// </summary>
        public static readonly DependencyProperty SpacingProperty = DependencyProperty.Register(StringResources.GetString(5889), typeof (double), typeof (StackedBoxPlotRenderableSeries), new PropertyMetadata(1.0, BaseRenderableSeries.OnInvalidateParentSurface));

        public StackedBoxPlotRenderableSeries()
        {
            DefaultStyleKey = typeof (StackedBoxPlotRenderableSeries);
            HitTestProvider = new StackedBoxPlotSeriesHitTestProvider(this);
            DrawingProviders = new[] 
            {
                new StackedBoxPlotSeriesDrawingProvider(this)
            };
            // SetCurrentValue is used for the 0.4 width and the data label provider, so styles and
            // bindings can still set these properties.
            this.SetCurrentValue(BaseBoxPlotRenderableSeries.DataPointWidthProperty, 0.4);
            this.SetCurrentValue(BaseBoxPlotRenderableSeries.DataLabelProviderProperty, new StackedBoxPlotDataLabelProvider());
        }

        public string StackedGroupId
        {
            get { return (string) GetValue(StackedGroupIdProperty); }
            set { SetValue(StackedGroupIdProperty, value); }
        }

        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        /// <summary>
        /// Forwards the interface member to the inherited WPF property of the same name, as the
        /// Style and DataContext members below also do.
        /// </summary>
        double IRenderableSeries.Opacity
        {
            get
            {
                return Opacity;
            }
            set
            {
                Opacity = value;
            }
        }

        Style IRenderableSeries.Style
        {
            get
            {
                return Style;
            }
            set
            {
                Style = value;
            }
        }

        object IRenderableSeries.DataContext
        {
            get
            {
                return DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        /// <summary>
        /// Any read through this interface throws NotSupportedException.
        /// </summary>
        string IStackedRenderableSeries.StackedSeriesId
        {
            get
            {
                throw new System.NotSupportedException(StringResources.GetString(4431));
            }
        }

        /// <summary>
        /// Both reading and writing through this interface throw NotSupportedException.
        /// </summary>
        bool IStackedRenderableSeries.IsOneHundredPercent
        {
            get
            {
                throw new System.NotSupportedException(StringResources.GetString(5861));
            }
            set
            {
                throw new System.NotSupportedException(StringResources.GetString(5721));
            }
        }

        /// <summary>
        /// Makes the base class check reachable through the stacked box plot interface;
        /// GetIsValidForDrawing below defines what it tests.
        /// </summary>
        bool IStackedBoxPlotRenderableSeries.IsValidForDrawing
        {
            get
            {
                return base.IsValidForDrawing;
            }
        }

        /// <summary>
        /// Returns null when the parent surface is missing or is not a SciChartSurface.
        /// </summary>
        public IStackedBoxPlotWrapper Wrapper
        {
            get
            {
                var scs = GetParentSurface() as SciChartSurface;
                if (scs == null) return null;
                return scs.StackedBoxPlotWrapper;
            }
        }
        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders 
        {
            get { return drawingProviders; }
            protected set { drawingProviders = value; }
        }

        public override IHitTestProvider HitTestProvider
        {
            get { return hitTestProvider; }
            protected set { hitTestProvider = value; }
        }

        /// <summary>
        /// The render pass data is not used; only the render context goes to the wrapper's
        /// DrawStackedSeries.
        /// </summary>
        protected override void InternalDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var wrapper = Wrapper;
            if (wrapper == null) return;
            wrapper.DrawStackedSeries(renderContext);
        }

        public override IRange GetXRange()
        {
            var rpd = CurrentRenderPassData;

            // False when no render pass data or X coordinate calculator exists yet, so the wrapper
            // is asked for a linear range in that case.
            var isLogarithmicAxisCalculator = rpd != null && rpd.XCoordinateCalculator != null && rpd.XCoordinateCalculator.IsLogarithmicAxisCalculator;

            var wrapper = Wrapper;
            if (wrapper == null) return null;
            return wrapper.GetXRange(isLogarithmicAxisCalculator);
        }

        public override IRange GetYRange(IRange xRange, bool getPositiveRange)
        {
            // This check comes before the DataSeries check, so a null xRange throws even when
            // there is no data.
            if (xRange == null)
                throw new System.ArgumentNullException(StringResources.GetString(6109));

            if (DataSeries == null) return null;

            // With Nearest on both ends, range edges that fall between data points take the
            // indices of the closest points.
            var indices = DataSeries.GetIndicesRange(xRange, SearchMode.Nearest, SearchMode.Nearest);

            var wrapper = Wrapper;
            if (wrapper == null) return null;

            // The wrapper gets this series together with the index range, because the Y extent
            // depends on the other series stacked with it.
            return wrapper.CalculateYRange(this, indices, getPositiveRange);
        }

        protected override bool GetIsValidForDrawing()
        {
            // Requires a data series that has values and a visible series.
            return DataSeries != null && DataSeries.HasValues && IsVisible;
        }
        private static void OnStackGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = d as StackedBoxPlotRenderableSeries;
            if (series != null)
            {
                var wrapper = series.Wrapper;
                if (wrapper == null) return;
                // Values that are not strings reach the wrapper as null.
                wrapper.MoveSeriesToAnotherGroup(series, e.OldValue as string, e.NewValue as string);
            }
        }
    }
}
