namespace SciChart.Drawing.DirectX.Context.D3D10
{
    using System;

    using SciChart.Charting.Visuals;
    using SciChart.Drawing.Common;
    using SciChart.Drawing.HighSpeedRasterizer;

    /// <summary>
    /// Provides support for setting DirectX Variants of SciChart in XAML. To enable DirectX Rendering of a SciChart,
    /// simply set the TryApplyDirectXRenderer Attached Property on SciChartSurface in code of XAML i.e.
    /// <c>
    /// <![CDATA[
    ///      <s:SciChartSurface x:Name="sciChartSurface_3" 
    ///                      drawing:DirectXHelper.TryApplyDirectXRenderer="True" />
    /// ]]>    
    /// </c>
    /// Where drawing is:
    /// <c>
    /// <![CDATA[
    ///      xmlns:drawing="clr-namespace:SciChart.Drawing.DirectX.Context.D3D10;assembly=SciChart.Drawing.DirectX"
    /// ]]>    
    /// </c>
    /// The framework will auto-select the best DirectX framework supported (if none are supported, will default to
    /// SciChart's High Speed Rasterizer implementation
    /// </summary>
    public class DirectXHelper
    {
        /// <summary>
        /// TryApplyDirectXRenderer Attached Property. This when set to True, sets the <see cref="SciChartSurface.RenderSurface"/> 
        /// </summary>
        public static readonly System.Windows.DependencyProperty TryApplyDirectXRendererProperty = System.Windows.DependencyProperty.RegisterAttached("TryApplyDirectXRenderer", typeof(bool), typeof(DirectXHelper), new System.Windows.PropertyMetadata((object)false, new System.Windows.PropertyChangedCallback(TryApplyDirectXRendererPropertyChanged)));

        /// <summary>
        /// Fallback Type to create when DirectX initialization fails (E.g. of incompatible drivers or DirectX missing). Should be a type which implements <see cref="RenderSurfaceBase"/>
        /// </summary>
        public static readonly System.Windows.DependencyProperty FallbackTypeProperty = System.Windows.DependencyProperty.RegisterAttached("FallbackType", typeof(Type), typeof(DirectXHelper), new System.Windows.PropertyMetadata(typeof(HighSpeedRenderSurface), TryApplyDirectXRendererPropertyChanged));

        /// <summary>
        /// Attempts to use DirectX Rendering for the chart. This method provides backwards compatibility with
        /// the old TryUseDirectX2DRendering property
        /// </summary>
        /// <param name="element">The SciChartSurface to use DirectX Rendering</param>
        /// <param name="value">True to enable DirectX Rendering, False to revert to non-DirectX rendering</param>
        public static void SetTryApplyDirectXRenderer(SciChartSurface element, bool value)
        {
            element.SetValue(TryApplyDirectXRendererProperty, value);
        }

        /// <summary>
        /// Gets the value of the DirectX Renderer. Provided for backwards compatibility with the old TryUseDirectX2DRendering property
        /// </summary>
        /// <param name="element">The SciChartSurface to get the DirectX Rendering value</param>
        /// <returns>True if DirectX rendering is enabled, False if not</returns>
        public static bool GetTryApplyDirectXRenderer(SciChartSurface element)
        {
            // Unset elements return the registered default, false.
            return (bool)element.GetValue(TryApplyDirectXRendererProperty);
        }

        /// <summary>
        /// Sets the fallback type, to use when DirectX initialization fails. Should be a type which implements <see cref="RenderSurfaceBase"/>
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetFallbackType(System.Windows.DependencyObject element, Type value)
        {
            element.SetValue(FallbackTypeProperty, value);
        }
        
        /// <summary>
        /// Gets the fallback type, to use when DirectX initialization fails. Should be a type which implements <see cref="RenderSurfaceBase"/>
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Type GetFallbackType(System.Windows.DependencyObject element)
        {
            // Unset elements return the registered default, HighSpeedRenderSurface.
            return (Type)element.GetValue(FallbackTypeProperty);
        }

        /// <summary>
        /// TryApplyDirectXRenderer Attached Property changed handler. Sets the <see cref="SciChartSurface.RenderSurface"/> if TryApplyDirectXRenderer is true
        /// </summary>
        /// <param name="s">The SciChartSurface owner</param>
        /// <param name="e">The Event Args</param>
        private static void TryApplyDirectXRendererPropertyChanged(System.Windows.DependencyObject s, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var sciChartSurface = s as SciChartSurface;
            // Setting the flag back to false reverts to the fallback render surface.
            if (sciChartSurface == null || sciChartSurface.IsDisposed)
            {
                return;
            }
            if (!(bool)GetTryApplyDirectXRenderer(sciChartSurface))
            {
                if (e.Property == TryApplyDirectXRendererProperty && (bool)e.OldValue)
                {
                    DisableDirectX(sciChartSurface);
                }
                return;
            }
            // FallbackType shares this handler, so changing it while the flag is true reruns the
            // whole selection and creates a fresh surface.
            if (Direct3D10CompatibilityHelper.SupportsDirectX10)
            {
                var surface = new Direct3D10RenderSurface();
                // Both handlers are attached before the surface is assigned, so a failure raised
                // during its Loaded initialization already reaches them.
                surface.RenderingFailed += delegate (object param0, DXErrorEventArgs param1)
                {
                    DisableDirectX(sciChartSurface);
                };
                // The closure holds this chart, so a failure swaps the fallback into the chart
                // that owned the failing surface.
                surface.InitializationFailed += delegate (object param0, DXErrorEventArgs param1)
                {
                    DisableDirectX(sciChartSurface);
                };
                // SetCurrentValue changes the effective value without replacing a binding or style
                // that targets RenderSurface.
                sciChartSurface.SetCurrentValue(SciChartSurfaceBase.RenderSurfaceProperty, surface);
            }
            else
            {
                DisableDirectX(sciChartSurface);
            }
        }

        private static void DisableDirectX(SciChartSurface element)
        {
            // The fallback type needs a public parameterless constructor and must derive from
            // RenderSurfaceBase; otherwise Activator or the cast throws here. A null FallbackType
            // also throws.
            element.SetCurrentValue(SciChartSurfaceBase.RenderSurfaceProperty, (RenderSurfaceBase)Activator.CreateInstance(GetFallbackType(element)));
        }
    }
}
