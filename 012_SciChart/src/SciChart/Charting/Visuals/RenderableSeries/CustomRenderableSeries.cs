using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using System.Collections.Generic;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// <see cref="CustomRenderableSeries"/> can be used to implement fully custom drawing logic. Override Draw
    /// in an inherited class to render the data of the current render pass.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public abstract class CustomRenderableSeries : BaseRenderableSeries
    {
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;
        private IHitTestProvider _hitTestProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomRenderableSeries"/> class.
        /// </summary>
        protected CustomRenderableSeries()
        {
            // Each series gets its own drawing and hit-test provider, built around this instance.
            // A subclass that replaces DrawingProviders must supply one that calls Draw, or its
            // Draw override never runs.
            DrawingProviders = new[] { new CustomSeriesDrawingProvider(this) };
            // Hit testing uses the default behaviour typed to this series. Custom drawing does not
            // change what a hit test reports unless the provider is replaced.
            HitTestProvider = new CustomSeriesHitTestProvider(this);
        }

        /// <summary>
        /// Gets or sets the enumerable of <see cref="ISeriesDrawingProvider"/>
        /// </summary>
        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            // The setter is protected, so only this class and subclasses can swap the providers.
            // Outside code can read them but not replace them.
            protected set { _drawingProviders = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="IHitTestProvider"/> for this RenderableSeries
        /// </summary>
        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            protected set { _hitTestProvider = value; }
        }

        /// <summary>
        /// Overrides in inherited <see cref="CustomRenderableSeries" /> class to implement custom drawing logic
        /// </summary>
        /// <param name="renderContext">The <see cref="IRenderContext2D" /> which can be used to render Shapes / geometry</param>
        /// <param name="renderPassData">The <see cref="IRenderPassData" /> containing the data in screen coordinate space, to draw</param>
        protected virtual void Draw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
        }

        /// <summary>
        /// Implements the <see cref="ISeriesDrawingProvider"/> for a <see cref="CustomRenderableSeries"/>
        /// </summary>
        public class CustomSeriesDrawingProvider : BaseDrawingProvider<CustomRenderableSeries>
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CustomSeriesDrawingProvider"/> class.
            /// </summary>
            /// <param name="renderableSeries">The renderable series.</param>
            public CustomSeriesDrawingProvider(CustomRenderableSeries renderableSeries) : base(renderableSeries)
            {
            }

            /// <inheritdoc />
            public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
            {
                // The provider only forwards to the series. It can reach the protected Draw
                // because it is a nested class, so every render pass ends in the subclass
                // override.
                RenderableSeries.Draw(renderContext, renderPassData);
            }
        }

        /// <summary>
        /// Implements the <see cref="IHitTestProvider"/> for a <see cref="CustomRenderableSeries"/>
        /// </summary>
        public class CustomSeriesHitTestProvider : DefaultHitTestProvider<CustomRenderableSeries>
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CustomSeriesHitTestProvider"/> class.
            /// </summary>
            /// <param name="renderSeries">The render series.</param>
            public CustomSeriesHitTestProvider(CustomRenderableSeries renderSeries)
                : base(renderSeries)
            {
            }
        }
    }
}
