using SciChart.Core.Framework;
using SciChart.Core.Utility.Mouse;
using System.Windows;

namespace SciChart.Charting3D.Modifiers
{
    /// <summary>
    /// Modifier which allows zooming in 3D chart using mouse wheel.
    /// </summary>
    public class MouseWheelZoomModifier3D : ChartModifierBase3D
    {
        /// <summary>
        /// Defines the <see cref="MouseWheelSensitivityProperty" /> readonly dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseWheelSensitivityProperty =
            DependencyProperty.Register("MouseWheelSensitivity", typeof(float), typeof(MouseWheelZoomModifier3D), new PropertyMetadata(20.0f));

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseWheelZoomModifier3D"/> class.
        /// </summary>
        public MouseWheelZoomModifier3D()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating how sensitive the MouseWheel will react. Better zoom results with lower value.
        /// </summary>
        public float MouseWheelSensitivity
        {
            get { return (float) this.GetValue(MouseWheelSensitivityProperty); }
            set { this.SetValue(MouseWheelSensitivityProperty, value); }
        }

        /// <summary>
        /// Handles the <see cref="ChartModifierBase.ModifierMouseWheel" /> event. Override in derived classes to alter
        /// behaviour of the modifier on MouseWheel event.
        /// </summary>
        /// <param name="e">The <see cref="ModifierMouseArgs" /> instance containing the event data.</param>
        public override void OnModifierMouseWheel(ModifierMouseArgs e)
        {
            base.OnModifierMouseWheel(e);

            if (!MatchesExecuteWhen(e.Modifier, ExecuteWhen))
                return;

            var surface = ParentSurface;
            if (surface == null) return;
            var cam = surface.Camera;
            if (cam == null) return;

            // A standard wheel notch reports a Delta of 120, so one notch gives direction -1
            // (wheel forward) or +1; forward therefore zooms in.
            float direction = (float)(-e.Delta / 120d);
            float zoomFactor = 0;
            float radius = 0;

            radius = ParentSurface.Camera.Radius;
            // Factor that moves the radius by direction * sensitivity: radius 200, sensitivity 20,
            // one notch forward gives (200 - 20) / 200 = 0.9. A notch that would bring the radius
            // to 0 or below is not taken.
            zoomFactor = (radius + direction * MouseWheelSensitivity) / radius;
            if (zoomFactor <= 0) return;

            // Radius and both ortho sizes change inside one suspension, so the camera is not
            // updated between the steps.
            using (cam.SuspendUpdates())
            {
                if (cam.ProjectionMode == CameraProjectionMode.Perspective)
                {
                    cam.Radius *= zoomFactor;
                }
                else
                {
                    // Orthographic view has no distance effect, so the same factor scales the
                    // visible area; scaling width and height together keeps the aspect ratio.
                    cam.OrthoWidth *= zoomFactor;
                    cam.OrthoHeight *= zoomFactor;
                }
            }
            surface.InvalidateElement();

            // Marks the wheel event as consumed once the zoom has run.
            e.Handled = true;
        }
    }
}
