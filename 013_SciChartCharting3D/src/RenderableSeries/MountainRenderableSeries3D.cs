using System.Windows;
using System.Windows.Media;

using SciChart.Charting3D.Common;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Renders a mountain series in 3D space
    /// </summary>
    /// <seealso cref="BaseRenderableSeries3D" />
    [System.Obsolete]
    public class MountainRenderableSeries3D : BaseRenderableSeries3D
    {
        /// <summary>
        /// The default must be a float literal, because WPF rejects a default whose type differs
        /// from the registered float type. Changes run InvalidateWithHasChanges, as Fill does.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(float), typeof(MountainRenderableSeries3D), new PropertyMetadata(0.0f, new PropertyChangedCallback(InvalidateWithHasChanges)));

        /// <summary>
        /// Gets or sets the thickness of the accent stroke on mountain tops
        /// </summary>
        public float StrokeThickness
        {
            get { return (float) GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(MountainRenderableSeries3D), new PropertyMetadata(null, InvalidateWithHasChanges));

        /// <summary>
        /// Gets or sets the brush to fill the mountains
        /// </summary>
        public Brush Fill
        {
            get { return (Brush) GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        private MountainSceneEntity _sceneEntity;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MountainRenderableSeries3D" /> class.
        /// </summary>
        public MountainRenderableSeries3D()
        {
            DefaultStyleKey = typeof(MountainRenderableSeries3D);
            // Each series gets one scene entity, created here and tied to this instance.
            // GetSceneEntity returns that same object on every call.
            _sceneEntity = new MountainSceneEntity(this);

        }
        
        /// <summary>
        /// Gets the scene entity representing the 3D rendering <see cref="IRenderableSeries" />
        /// </summary>
        public override IBaseRenderableSeriesSceneEntity3D GetSceneEntity()
        {
            return _sceneEntity;
        }
    }
}
