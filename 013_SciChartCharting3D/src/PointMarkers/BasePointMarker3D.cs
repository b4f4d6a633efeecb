using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Defines the PointMarker3D base class, used to show points on a Surface Mesh or Point-cloud series. e.g. <see cref="SurfaceMeshRenderableSeries3D"/>, <see cref="PointCloudRenderableSeries3D"/>
    /// </summary>
    /// <seealso cref="System.Windows.FrameworkElement" />
    /// <seealso cref="System.IDisposable" />
    public abstract class BasePointMarker3D : FrameworkElement, IDisposable
    {
        /// <summary>
        /// Specifies the PointMarkerTemplate dependency property when used in Xaml code.
        /// </summary>
        public static readonly DependencyProperty PointMarkerTemplateProperty = DependencyProperty.Register(
            "PointMarkerTemplate", typeof (ControlTemplate), typeof (BasePointMarker3D), new PropertyMetadata(null, InvalidateParentSeries));

        /// <summary>
        /// Specifies the Fill dependency property when used in Xaml code.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(
            "Fill", typeof(Color), typeof(BasePointMarker3D), new PropertyMetadata(default(Color), InvalidateParentSeries));
        
        /// <summary>
        /// Specifies the Size dependency property when used in Xaml code.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size", typeof (float), typeof (BasePointMarker3D), new PropertyMetadata(1f, InvalidateParentSeries));
        
        /// <summary>
        /// Specifies the SelectedFill dependency property when used in Xaml code.
        /// </summary>
        public static readonly DependencyProperty SelectedFillProperty = DependencyProperty.Register(
            "SelectedFill", typeof(Color), typeof(BasePointMarker3D), new PropertyMetadata(default(Color), InvalidateParentSeries));

        /// <summary>
        /// Initializes static members of the <see cref="BasePointMarker3D"/> class.
        /// </summary>
        static BasePointMarker3D()
        {
            // Opacity gets a default of 1.0 and the same invalidation callback, so changing it
            // redraws the series like Fill or Size.
            OpacityProperty.OverrideMetadata(typeof(BasePointMarker3D), new FrameworkPropertyMetadata(1.0, InvalidateParentSeries));
        }

        /// <summary>
        /// Gets or sets the point marker template.
        /// </summary>
        /// <value>
        /// The point marker template.
        /// </value>
        public ControlTemplate PointMarkerTemplate
        {
            get { return (ControlTemplate)GetValue(PointMarkerTemplateProperty); }
            set { SetValue(PointMarkerTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the fill color of the PointMarker
        /// </summary>
        public Color Fill
        {
            get { return (Color)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SelectedFill color of the PointMarker, used when <see cref="RenderableSeries3D.IsSelected"/> is True
        /// </summary>
        public Color SelectedFill
        {
            get { return (Color)GetValue(SelectedFillProperty); }
            set { SetValue(SelectedFillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the PointMarker
        /// </summary>
        public float Size
        {
            get { return (float)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Gets the renderable series.
        /// </summary>
        /// <value>
        /// The renderable series.
        /// </value>
        public IRenderableSeries3D RenderableSeries { get; private set; }

        /// <summary>
        /// Gets the type of the marker.
        /// </summary>
        /// <value>
        /// The type of the marker.
        /// </value>
        public abstract MarkerType MarkerType { get; }

        /// <summary>
        /// BasePointMarker3D constructor
        /// </summary>
        protected BasePointMarker3D()
        {
            // Subclasses assign their own DefaultStyleKey after this runs, overriding this base
            // key.
            DefaultStyleKey = typeof(BasePointMarker3D);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="BasePointMarker3D"/> class.
        /// </summary>
        ~BasePointMarker3D()
        {
            // Finalizer path passes false, so overrides must not touch other managed objects when
            // disposing is false.
            Dispose(false);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, so Dispose(false) does not run a
            // second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">A value of true indicates that this method is being called due to a call to <see cref="M:System.IDisposable.Dispose" />; a value of false indicates that the method is being called from the finalizer</param>
        protected abstract void Dispose(bool disposing);

        /// <summary>
        /// Attaches the PointMarker to the given RenderableSeries
        /// </summary>
        /// <param name="series">The series.</param>
        public virtual void Attach(IRenderableSeries3D series)
        {
            // Only one series is held; attaching to another replaces the previous link without
            // detaching it.
            RenderableSeries = series;
        }

        /// <summary>
        /// Detaches this instance from the RenderableSeries, removing the association made by <see cref="Attach"/>
        /// </summary>
        public virtual void Detach()
        {
            // After Detach, property changes no longer invalidate any series, since the callback
            // finds no series.
            RenderableSeries = null;
        }

        /// <summary>
        /// Invalidates the parent series.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        protected static void InvalidateParentSeries(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only series deriving from BaseRenderableSeries3D are invalidated; an unattached
            // marker or another IRenderableSeries3D is ignored.
            var series = (d as BasePointMarker3D).RenderableSeries as BaseRenderableSeries3D;
            if (series != null)
            {
                series.InvalidateParent();
            }
        }
    }
}
