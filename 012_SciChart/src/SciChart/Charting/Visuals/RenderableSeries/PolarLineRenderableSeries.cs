/*
 * Extends the fast line series with a ConnectionMode dependency property, defaulting to Arc, whose
 * every change asks the parent surface to redraw; the constructor also installs a polar-specific
 * hit-test provider.
 */
using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public class PolarLineRenderableSeries : FastLineRenderableSeries
    {
        public static readonly DependencyProperty ConnectionModeProperty =
            DependencyProperty.Register(StringResources.GetString(4140), typeof(PolarLineConnectionMode),
                typeof(PolarLineRenderableSeries), new PropertyMetadata(PolarLineConnectionMode.Arc, OnInvalidateParentSurface));
        
        public PolarLineRenderableSeries()
        {
            // Points WPF's default style lookup at this type rather than the base line series, so
            // a theme style keyed to it applies.
            DefaultStyleKey = typeof(PolarLineRenderableSeries);
            HitTestProvider = new PolarLineSeriesHitTestProvider(this);
        }

        public PolarLineConnectionMode ConnectionMode
        {
            get => (PolarLineConnectionMode) GetValue(ConnectionModeProperty);
            set => SetValue(ConnectionModeProperty, value);
        }

        /// <summary>
        /// Static callback required by the property metadata; it casts the owner back to this
        /// series to reach its instance invalidation method.
        /// </summary>
        private static void OnInvalidateParentSurface(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ((PolarLineRenderableSeries)d).OnInvalidateParentSurface(null);
        }
    }
}
