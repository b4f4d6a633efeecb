using System.Windows;
using System.Windows.Threading;

using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;

using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Core.Utility.Recycling;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Common.AttachedProperties
{
    /// <summary>
    /// Provides functionality to help performance:
    /// </summary>
    public class PerformanceHelper
    {
        /// <summary>
        /// When enabled, the <see cref="SciChartSurface" /> uses the resamplers of <see cref="ExtremeResamplersFactory" />,
        /// which helps performance. When disabled, the default <see cref="PointResamplerFactory" /> is used.
        /// </summary>
        public static readonly DependencyProperty EnableExtremeResamplersProperty = DependencyProperty.RegisterAttached(
            "EnableExtremeResamplers", 
            typeof(bool), 
            typeof(PerformanceHelper), 
            new PropertyMetadata(false, OnEnableExtremeResamplerChanged));

        /// <summary>
        /// When enabled, an extreme drawing manager service is registered on the <see cref="SciChartSurface" />.
        /// When disabled, that service is removed again.
        /// </summary>
        public static readonly DependencyProperty EnableExtremeDrawingManagerProperty = DependencyProperty.RegisterAttached(
            "EnableExtremeDrawingManager",
            typeof(bool),
            typeof(PerformanceHelper),
            new PropertyMetadata(false, OnEnableExtremeDrawingManagerChanged));

        /// <summary>
        /// Sets whether the extreme point resamplers are used by the <see cref="SciChartSurface" />
        /// </summary>
        public static void SetEnableExtremeResamplers(SciChartSurface element, bool value)
        {
            element.SetValue(EnableExtremeResamplersProperty, value);
        }

        public static bool GetEnableExtremeResamplers(SciChartSurface element)
        {
            return (bool)element.GetValue(EnableExtremeResamplersProperty);
        }

        /// <summary>
        /// Sets whether the extreme drawing manager is used by the <see cref="SciChartSurface" />
        /// </summary>
        public static void SetEnableExtremeDrawingManager(DependencyObject element, bool value)
        {
            element.SetValue(EnableExtremeDrawingManagerProperty, value);
        }

        public static bool GetEnableExtremeDrawingManager(DependencyObject element)
        {
            return (bool)element.GetValue(EnableExtremeDrawingManagerProperty);
        }

        /// <summary>
        /// Only acts on a live SciChartSurface. On any other target, or on a disposed surface, the
        /// value is stored but nothing changes.
        /// </summary>
        private static void OnEnableExtremeResamplerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SciChartSurface surface = d as SciChartSurface;
            if (surface == null || surface.IsDisposed)
            {
                return;
            }

            bool extremeModeEnabled = (bool)e.NewValue;
            // Suspending updates keeps the surface from redrawing while the resampler service is
            // briefly removed and replaced; both steps count as a single change.
            using (surface.SuspendUpdates())
            {
                // Remove any previously registered factory first, so that only the newly chosen
                // one is registered for IPointResamplerFactory.
                surface.Services.DeRegisterService<IPointResamplerFactory>();
                // Disabling creates a fresh PointResamplerFactory every time, while enabling
                // always reuses the shared ExtremeResamplersFactory.Instance.
                surface.Services.RegisterService<IPointResamplerFactory>(!extremeModeEnabled ? (IPointResamplerFactory) new PointResamplerFactory() : ExtremeResamplersFactory.Instance);
            }
        }

        /// <summary>
        /// The getter and setter accept any DependencyObject, but this callback only acts when the
        /// target is a SciChartSurface that has not been disposed.
        /// </summary>
        private static void OnEnableExtremeDrawingManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SciChartSurface surface = d as SciChartSurface;
            if (surface == null || surface.IsDisposed)
            {
                return;
            }

            bool extremeModeEnabled = (bool)e.NewValue;
            using (surface.SuspendUpdates())
            {
                var servicesContainer = surface.Services;

                if (extremeModeEnabled)
                {
                    // Enabling registers a new XyDataConverter as the IDrawingManager. Disabling
                    // only removes the service and registers nothing in its place.
                    servicesContainer.RegisterService<IDrawingManager>(new XyDataConverter());
                }
                else
                {
                    servicesContainer.DeRegisterService<IDrawingManager>();
                }
            }
        }
    }
}
