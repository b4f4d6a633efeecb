/*
 * Draws crosshair planes through the point of the series that lies under the mouse. On attach, the
 * modifier creates a hidden crosshair entity and adds it to the scene root. On detach, it removes
 * and disposes that entity, so later mouse moves do nothing. Each mouse move hit-tests the visible
 * series and takes the first hit. It then shows the planes at that vertex, or hides them if
 * nothing was hit, and asks the surface to redraw.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting3D.Modifiers.Tooltip3D;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting3D.Modifiers
{
    /// <summary>
    /// Follows the mouse over the 3D scene: the first series hit under the mouse gives the point
    /// at which the crosshair planes, filled with <see cref="CrosshairPlanesFill"/>, cross. The
    /// planes are hidden while no series is hit.
    /// </summary>
    public class TooltipModifier3D : ChartModifierBase3D
    {
        public static readonly DependencyProperty CrosshairPlanesFillProperty = DependencyProperty.Register("CrosshairPlanesFill", typeof(Color), typeof(TooltipModifier3D), new PropertyMetadata(Color.FromArgb(0x33, 0xFF, 0xFF, 0xFF)));

        private CrosshairPlanesSceneEntity _crosshair;

        public Color CrosshairPlanesFill
        {
            get { return (Color)GetValue(CrosshairPlanesFillProperty); }
            set { SetValue(CrosshairPlanesFillProperty, value); }
        }

        public override void OnAttached()
        {
            base.OnAttached();
            // The crosshair starts hidden, so nothing is drawn until a mouse move hits a series.
            _crosshair = new CrosshairPlanesSceneEntity(this) { IsVisible = false };
            ParentSurface?.Viewport3D?.RootEntity?.Children.Add(_crosshair);
        }

        public override void OnDetached()
        {
            ParentSurface?.Viewport3D?.RootEntity?.Children.Remove(_crosshair);
            _crosshair?.Dispose();
            _crosshair = null;
            base.OnDetached();
        }

        public override void OnModifierMouseMove(ModifierMouseArgs e)
        {
            base.OnModifierMouseMove(e);
            // The crosshair is null before attach and after detach.
            if (_crosshair == null)
            {
                return;
            }

            // Select runs lazily, so hit-testing stops at the first hit and later series in
            // RenderableSeries are not tested.
            var seriesInfo = ParentSurface.RenderableSeries
                .Where(series => series.IsVisible)
                .Select(series => series.ToSeriesInfo(series.HitTest(e.MousePoint)))
                .FirstOrDefault(info => info != null && info.IsHit);

            _crosshair.IsVisible = seriesInfo != null;
            if (seriesInfo != null)
            {
                _crosshair.UpdateHitVertex(seriesInfo.HitVertexCoords);
            }

            // A redraw is requested on every move, even when the crosshair stays hidden.
            ParentSurface.InvalidateElement();
        }
    }
}
