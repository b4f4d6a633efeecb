using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Implements the 3D Drawing Surface for SCICHART3D which contains <see cref="RenderableSeries"/>
    /// such as <see cref="FastPointCloudRenderableSeries3D"/>, <see cref="FastMeshRenderableSeries3D"/>,
    /// <see cref="FastSurfaceMeshRenderableSeries3D"/>, or <see cref="FastWaterfallRenderableSeries3D"/>.
    /// Into the <see cref="SciChart3DRenderSurface"/>, add a <see cref="Viewport3D"/> which houses 
    /// the <see cref="Axis3D"/> and <see cref="ICameraController"/> which is attached to the <see cref="Viewport3D"/>
    /// at runtime.
    /// </summary>
    [LicenseProvider(typeof(SciChart3DRenderSurfaceLicenseProvider))]
    public class SciChart3DRenderSurface : RenderSurfaceBase, ISciChart3DRenderSurface
    {
        private IViewport3D _viewport;

        /// <summary>
        /// Creates a new instance of the <see cref="SciChart3DRenderSurface"/>
        /// </summary>
        public SciChart3DRenderSurface()
        {
            IViewport3D viewport = new Viewport3D();
            _viewport = viewport;
            // Index 0 puts the viewport first among the grid's children, so elements added later
            // draw above it.
            Grid.Children.Insert(0, (UIElement)viewport);
        }

        /// <summary>
        /// Recreates the render surface and all underlying textures and frame-buffers
        /// </summary>
        public override void RecreateSurface()
        {
            if (_viewport != null)
            {
                // Each side is clamped to at least 2 pixels, so a collapsed or unmeasured surface
                // (ActualWidth 0 or 0.7) still passes 2 rather than 0 to the viewport.
                var width = Math.Max((int)ActualWidth, 2);
                var height = Math.Max((int)ActualHeight, 2);

                // The viewport is resized before the base class rebuilds its surface, so the
                // rebuild sees the new size.
                _viewport.OnViewportResized(width, height);
            }

            base.RecreateSurface();
        }

        /// <summary>
        /// Gets or sets a reference to the parent <see cref="ISciChart3DSurface"/>
        /// </summary>
        public ISciChart3DSurface ParentSurface
        {
            // Unlike the setter, this has no null check, so reading it after disposal throws.
            get { return _viewport.ParentSurface; }
            set
            {
                if (_viewport != null)
                {
                    _viewport.ParentSurface = value;
                }
            }
        }

        /// <summary>
        /// Gets a value that determines if the surface is in a state where drawing can take place
        /// </summary>
        public override bool IsValidForDrawing
        {
            // After disposal the viewport is null, so the surface never reports itself ready to
            // draw again.
            get { return base.IsValidForDrawing && _viewport != null; }
        }

        /// <summary>
        /// Protected method, called when the <see cref="SciChart3DRenderSurface"/> is loaded
        /// </summary>
        protected override void OnRenderSurfaceBaseLoaded(object sender, RoutedEventArgs e)
        {
            // The same 2-pixel minimum as in RecreateSurface applies here, because the control may
            // load before layout gives it a size.
            var width = Math.Max((int)ActualWidth, 2);
            var height = Math.Max((int)ActualHeight, 2);

            if (_viewport != null)
            {
                _viewport.OnViewportResized(width, height);
            }

            // The base handler runs last, so the viewport already has its size when it runs.
            base.OnRenderSurfaceBaseLoaded(sender, e);
        }

        /// <summary>
        /// Gets a reference to the <see cref="IRenderContext2D"/> interface allowing
        /// drawing of graphical primitives in 2D space
        /// </summary>
        public override IRenderContext2D GetRenderContext()
        {
            // A 3D surface has no 2D context; callers must draw through the viewport instead.
            throw new System.NotSupportedException("The SciChart3DRenderSurface does not support 2D drawing operations");
        }

        /// <summary>
        /// Frees unmanaged resources associated with this object
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            // The base class frees its resources first; the viewport is then disposed and set to
            // null, so a second call does nothing.
            base.DisposeUnmanagedResources();

            if (_viewport != null)
            {
                _viewport.Dispose();
                _viewport = null;
            }
        }

        /// <summary>
        /// Gets the underlying <see cref="Viewport3D"/> contained within the <see cref="SciChart3DRenderSurface"/>
        /// </summary>
        public IViewport3D Viewport3D
        {
            get { return _viewport; }
        }

        /// <summary>
        /// Adds a series of <see cref="IRenderableSeries3D"/> to the <see cref="SciChart3DRenderSurface"/>
        /// so that they will be drawn
        /// </summary>
        public void AddSeries(IEnumerable<IRenderableSeries3D> renderableSeries)
        {
            foreach (var renderableSeries3D in renderableSeries)
            {
                AddSeries(renderableSeries3D);
            }
        }

        /// <summary>
        /// Adds a <see cref="IRenderableSeries3D"/> to the <see cref="SciChart3DRenderSurface"/>
        /// so that it will be drawn
        /// </summary>
        public void AddSeries(IRenderableSeries3D renderableSeries)
        {
            // Removing first means adding the same series twice leaves one copy, and also takes it
            // out of any panel it was in before.
            RemoveSeries(renderableSeries);

            // The series shares this surface's Services for as long as it is attached;
            // RemoveSeries sets them back to null.
            renderableSeries.Services = Services;

            FrameworkElement frameworkElement = renderableSeries as FrameworkElement;
            if (frameworkElement != null)
            {
                // The series element is collapsed because it sits in the panel only to track
                // membership; it is drawn through the 3D scene.
                frameworkElement.Visibility = Visibility.Collapsed;
                SeriesPanel.Children.Add(frameworkElement);
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="IRenderableSeries3D"/> which have been
        /// attached to the <see cref="SciChart3DRenderSurface"/>
        /// </summary>
        ReadOnlyCollection<IRenderableSeries3D> ISciChart3DRenderSurface.ChildSeries
        {
            // This returns a snapshot, so series added or removed later do not appear in it.
            get { return new ReadOnlyCollection<IRenderableSeries3D>(SeriesPanel.Children.OfType<IRenderableSeries3D>().ToArray()); }
        }

        /// <summary>
        /// Determines if the <see cref="IRenderableSeries3D"/> has been added to the <see cref="SciChart3DRenderSurface"/>
        /// </summary>
        public bool ContainsSeries(IRenderableSeries3D renderableSeries)
        {
            UIElement element = renderableSeries as UIElement;
            return element != null && SeriesPanel.Children.Contains(element);
        }


        /// <summary>
        /// Removes a <see cref="IRenderableSeries"/> from the <see cref="SciChart3DRenderSurface"/>
        /// </summary>
        public void RemoveSeries(IRenderableSeries3D renderableSeries)
        {
            // Services are cleared even when the series was never added to this surface.
            renderableSeries.Services = null;

            FrameworkElement frameworkElement = renderableSeries as FrameworkElement;
            if (frameworkElement != null)
            {
                // The element is removed from whatever panel holds it, which need not be this
                // surface's SeriesPanel.
                Panel panel = frameworkElement.Parent as Panel;
                panel.SafeRemoveChild(frameworkElement);
            }
        }

        /// <summary>
        /// Attaches camera to the viewport
        /// </summary>
        public void AttachCamera(ICameraController camera)
        {
            if (_viewport != null)
            {
                _viewport.AttachCamera(camera);
            }
        }
    }
}
