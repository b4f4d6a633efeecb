/*
 * Declares the bindable settings of a 3D column series and keeps its scene entity matched to them.
 * The constructor attaches a ColumnSceneEntity, which reads Fill, the width limits, spacing mode,
 * fixed size, zero line and MeshPointMarker3D each time it builds its meshes. Attaching a data
 * series swaps that entity's helper according to the kind of series. Changing ColumnShape creates
 * the mesh marker that the entity draws. Most properties report changes through
 * InvalidateWithHasChanges, while ColumnShape and DataPointWidthX use their own callbacks, which
 * end in OnDependencyPropertyChanged(true).
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;

    using Common.DataBinding;
    using Extensions;
    using Model;
    using PointMarkers;

    public class ColumnRenderableSeries3D : BaseRenderableSeries3D
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Color), typeof(ColumnRenderableSeries3D), new PropertyMetadata(default(Color), InvalidateWithHasChanges));
        public static readonly DependencyProperty SelectedDataPointFillProperty = DependencyProperty.Register("SelectedDataPointFill", typeof(Color), typeof(ColumnRenderableSeries3D), new PropertyMetadata(default(Color), InvalidateWithHasChanges));
        public static readonly DependencyProperty ColumnShapeProperty = DependencyProperty.Register("ColumnShape", typeof(Type), typeof(ColumnRenderableSeries3D), new PropertyMetadata(null, ColumnShapePropertyChanged));
        /// <summary>
        /// DataPointWidth caps both DataPointWidthX and DataPointWidthZ, because the scene entity
        /// takes the smaller value of each pair. With the defaults 1.0 and 0.8, the columns span
        /// 0.8 along X.
        /// </summary>
        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(ColumnRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithHasChanges));
        /// <summary>
        /// Its callback, OnDataPointWidthChanged, rejects values outside 0 to 1.
        /// </summary>
        public static readonly DependencyProperty DataPointWidthXProperty = DependencyProperty.Register("DataPointWidthX", typeof(double), typeof(ColumnRenderableSeries3D), new PropertyMetadata(0.8, OnDataPointWidthChanged));
        public static readonly DependencyProperty DataPointWidthZProperty = DependencyProperty.Register("DataPointWidthZ", typeof(double), typeof(ColumnRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithHasChanges));
        /// <summary>
        /// In MaxNonOverlapping mode the column size comes from the scene entity's helper and the
        /// widths above. In FixedSize mode CoulmnFixedSize is used as the size directly.
        /// </summary>
        public static readonly DependencyProperty ColumnSpacingModeProperty = DependencyProperty.Register("ColumnSpacingMode", typeof(ColumnSpacingMode), typeof(ColumnRenderableSeries3D), new PropertyMetadata(ColumnSpacingMode.MaxNonOverlapping, InvalidateWithHasChanges));
        public static readonly DependencyProperty CoulmnFixedSizeProperty = DependencyProperty.Register("CoulmnFixedSize", typeof(double), typeof(ColumnRenderableSeries3D), new PropertyMetadata(10.0, InvalidateWithHasChanges));
        /// <summary>
        /// NaN, the default, sets the native zero line to coordinate 0. Any other value is turned
        /// into a coordinate by the Y axis calculator when the meshes are built.
        /// </summary>
        public static readonly DependencyProperty ZeroLineYProperty = DependencyProperty.Register("ZeroLineY", typeof(double), typeof(ColumnRenderableSeries3D), new PropertyMetadata(double.NaN, InvalidateWithHasChanges));

        public Color Fill
        {
            get => (Color) GetValue(FillProperty);
            set => SetValue(FillProperty, value);
        }

        /// <summary>
        /// Used for points whose metadata is selected, in place of the metadata or series color. A
        /// palette provider can still override it.
        /// </summary>
        public Color SelectedDataPointFill
        {
            get => (Color)GetValue(SelectedDataPointFillProperty);
            set => SetValue(SelectedDataPointFillProperty, value);
        }

        public Type ColumnShape
        {
            get => (Type) GetValue(ColumnShapeProperty);
            set => SetValue(ColumnShapeProperty, value);
        }

        public double DataPointWidth
        {
            get => (double) GetValue(DataPointWidthProperty);
            set => SetValue(DataPointWidthProperty,value);
        }

        public double DataPointWidthX
        {
            get => (double) GetValue(DataPointWidthXProperty);
            set => SetValue(DataPointWidthXProperty,value);
        }

        public double DataPointWidthZ
        {
            get => (double) GetValue(DataPointWidthZProperty);
            set => SetValue(DataPointWidthZProperty, value);
        }

        public ColumnSpacingMode ColumnSpacingMode
        {
            get => (ColumnSpacingMode)GetValue(ColumnSpacingModeProperty);
            set => SetValue(ColumnSpacingModeProperty, value);
        }

        public double CoulmnFixedSize
        {
            get => (double)GetValue(CoulmnFixedSizeProperty);
            set => SetValue(CoulmnFixedSizeProperty, value);
        }

        [TypeConverter(typeof(ZeroLineY3DTypeConverter))]
        public double ZeroLineY
        {
            get => (double)GetValue(ZeroLineYProperty);
            set => SetValue(ZeroLineYProperty, value);
        }

        public ColumnRenderableSeries3D()
        {
            DefaultStyleKey = typeof(ColumnRenderableSeries3D);
            // The entity starts with the XYZ helper, and AttachDataSeries replaces it to match the
            // series that is attached.
            SetSceneEntity(new ColumnSceneEntity(this));
        }

        /// <summary>
        /// Has a private setter and changes only through ColumnShapePropertyChanged, which creates
        /// it from the ColumnShape type.
        /// </summary>
        public BaseMeshPointMarker3D MeshPointMarker3D { get; private set; }

        protected override void AttachDataSeries(IDataSeries3D dataSeries)
        {
            base.AttachDataSeries(dataSeries);
            ChangeSceneEntityHelper(dataSeries);
        }

        private void ChangeSceneEntityHelper(IDataSeries3D dataSeries)
        {
            var series = GetSceneEntity() as ColumnSceneEntity;
            if (series != null)
            {
                IColumnSceneEntityHelper helper;
                // Any series implementing IXyzDataSeries3D gets the XYZ helper, and every other
                // kind falls to the uniform-grid helper. In MaxNonOverlapping mode this helper
                // computes the column size.
                if (dataSeries is IXyzDataSeries3D)
                {
                    helper = new ColumnXyzSceneEntityHelper();
                }
                else
                {
                    helper = new ColumnUniformGridSceneEntityHelper();
                }

                series.ChangeHelper(helper);
            }
        }

        private static void ColumnShapePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ColumnRenderableSeries3D renderableSeries = (ColumnRenderableSeries3D) d;
            var oldValue = (Type) args.OldValue;
            var newValue = (Type) args.NewValue;

            bool hasChanged = oldValue != newValue;
            if (hasChanged)
            {
                // Only types that derive from BaseMeshPointMarker3D take effect, and null returns to
                // the cube mesh. Any other type leaves the current MeshPointMarker3D unchanged.
                if (newValue == null || typeof(BaseMeshPointMarker3D).IsAssignableFrom(newValue))
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // type, and a new marker instance is created on every change.
                    renderableSeries.MeshPointMarker3D = newValue == null ? null : (BaseMeshPointMarker3D) Activator.CreateInstance(newValue);

                    renderableSeries.OnDependencyPropertyChanged(true);
                }
            }
        }

        private static void OnDataPointWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var width = (double) e.NewValue;
            switch (width)
            {
                // Values below 0 or above 1 throw ArgumentException. A NaN width fails both
                // comparisons and falls through to the default branch.
                case double x when x < 0.0 || width > 1.0:
                    throw new ArgumentException("DataPointWidth should be between 0.0 and 1.0 inclusive");
                default:
                    ((ColumnRenderableSeries3D) d).OnDependencyPropertyChanged(true);
                    break;
            }
        }
    }
}
