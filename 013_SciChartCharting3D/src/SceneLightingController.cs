/*
 * Stores the main light mode and one light direction vector for a 3D viewport, and asks the
 * viewport's parent surface to redraw when a change affects the scene. Dispose releases the vector
 * that the controller owns.
 */
using System;

using SciChart.Core.Extensions;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Controls the lighting mode and light direction of the 3D scene.
    /// </summary>
    public sealed class SceneLightingController : ISceneLightingController, IDisposable
    {
        /// <inheritdoc />
        public MainLightMode LightMode
        {
            get => _lightMode;
            set
            {
                // Assigning the current mode returns early, so no redraw is requested.
                if (_lightMode == value) return;

                _lightMode = value;
                InvalidateParent();
            }
        }

        internal IViewport3D ParentViewport3D { get; }

        internal Vector3 LightDirection => _lightDirection;

        private MainLightMode _lightMode;
        /// <summary>
        /// Readonly: this one instance is kept for the controller's lifetime, and SetLightDirection
        /// overwrites its components rather than replacing it.
        /// </summary>
        private readonly Vector3 _lightDirection = new Vector3(-0.25f, 0.5f, -0.25f);

        internal SceneLightingController(IViewport3D viewport)
        {
            ParentViewport3D = viewport;
        }

        private void InvalidateParent()
        {
            // With no viewport or parent surface, the change is stored and no redraw happens.
            var parentSurface = ParentViewport3D?.ParentSurface;
            parentSurface?.InvalidateElement();
        }

        /// <inheritdoc />
        public void SetLightDirection(Vector3 lightDirection)
        {
            if (lightDirection == null)
            {
                throw new ArgumentNullException(nameof(lightDirection), "The light direction vector cannot be null");
            }

            _lightDirection.Assign(lightDirection.X, lightDirection.Y, lightDirection.Z);
            // In any other mode the new direction is stored but no redraw is requested.
            if (_lightMode == MainLightMode.GlobalSpace)
            {
                InvalidateParent();
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _lightDirection.SafeDispose();
        }
    }
}
