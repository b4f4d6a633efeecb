/*
 * An impulse 3D series that picks its scene-entity helper by data series type. Each time a data
 * series is attached, an XYZ series gets ImpulseXyzSceneEntityHelper and any other series gets the
 * uniform-grid helper. It also exposes a point marker and deprecated stroke properties.
 */
using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Charting3D.PointMarkers;

namespace SciChart.Charting3D.RenderableSeries
{
    public class ImpulseRenderableSeries3D : BaseRenderableSeries3D
    {
        /// <summary>
        /// Gets or sets a control to render the vertices within a <see cref="ImpulseRenderableSeries3D" />
        /// </summary>
        public BaseMeshPointMarker3D PointMarker
        {
            get => (BaseMeshPointMarker3D)GetValue(PointMarkerProperty);
            set => SetValue(PointMarkerProperty, value);
        }

        /// <summary>
        /// Changing this value runs InvalidateWithHasChanges; passing false to Obsolete makes its
        /// use a compiler warning, not an error.
        /// </summary>
        [Obsolete("Deprecated 2024.02.21, use SelectedMultiEdgeStrokeProperty instead.", false)]
        public static readonly DependencyProperty SelectedDataPointStrokeProperty = DependencyProperty.Register("SelectedDataPointStroke", typeof(Color), typeof(ImpulseRenderableSeries3D), new PropertyMetadata(new Color(), InvalidateWithHasChanges));
        [Obsolete("Deprecated 2024.02.21, use SelectedMultiEdgeStroke instead.", false)]
        public Color SelectedDataPointStroke
        {
            get => (Color)GetValue(SelectedDataPointStrokeProperty);
            set => SetValue(SelectedDataPointStrokeProperty, value);
        }

        [Obsolete("Deprecated 2021.1.26, use EdgeThickness instead.", false)]
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness", typeof(float),
            typeof(ImpulseRenderableSeries3D), new PropertyMetadata(0f, InvalidateWithHasChanges));

        [Obsolete("Deprecated 2021.1.26, use EdgeThickness instead.", false)]
        public float StrokeThickness
        {
            get => (float)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }
        
        /// <summary>
        /// The entity starts without a type-specific helper; one is chosen when a data series is
        /// attached.
        /// </summary>
        public ImpulseRenderableSeries3D()
        {
            DefaultStyleKey = typeof(ImpulseRenderableSeries3D);
            SetSceneEntity(new ImpulseSceneEntity(this));
        }

        protected override void AttachDataSeries(IDataSeries3D dataSeries)
        {
            base.AttachDataSeries(dataSeries);
            // Runs on every attach, so replacing the data series also replaces the helper.
            ChangeSceneEntityHelper(dataSeries);
        }

        /// <summary>
        /// Nothing changes unless the scene entity is an ImpulseSceneEntity. A null series is not
        /// IXyzDataSeries3D, so it gets the uniform-grid helper.
        /// </summary>
        private void ChangeSceneEntityHelper(IDataSeries3D dataSeries)
        {
            if (GetSceneEntity() is ImpulseSceneEntity impulseSceneEntity)
            {
                ISceneEntityHelper<ImpulseRenderableSeries3D, Point3DXyzData> sceneEntityHelper = dataSeries is IXyzDataSeries3D
                    ? new ImpulseXyzSceneEntityHelper()
                    : new Visuals.RenderableSeries.Impulse.ImpulseUniformGridSceneEntityHelper();

                impulseSceneEntity.ChangeHelper(sceneEntityHelper);
            }
        }
    }
}
