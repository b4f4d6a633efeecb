using System.Windows;
using SciChart.Charting3D.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Core.Extensions;
using SciChart.Drawing.Extensions;

namespace SciChart.Charting3D.PointMarkers
{
    /// <summary>
    /// Implements a CustomPointMarker on a surface-mesh or point-cloud series. The user supplies a <see cref="System.Windows.Media.Brush"/> which is rendered in 3D space
    /// </summary>
    /// <seealso cref="SciChart.Charting3D.PointMarkers.BaseTexturePointMarker3D" />
    public class CustomPointMarker3D : BaseTexturePointMarker3D
    {
        /// <summary>
        /// Specifies the Brush dependency property when used in Xaml code.
        /// </summary>
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register(
            "Brush", typeof(Brush), typeof(CustomPointMarker3D), new PropertyMetadata(null, InvalidateParentSeries));

        /// <summary>
        /// Stores the cached texture
        /// </summary>
        private Texture2D _cachedTexture;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomPointMarker3D"/> class.
        /// </summary>
        public CustomPointMarker3D()
        {
            DefaultStyleKey = typeof (CustomPointMarker3D);
        }

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        /// <value>
        /// The brush.
        /// </value>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Gets the point texture.
        /// </summary>
        /// <value>
        /// The point texture.
        /// </value>
        public override Texture2D PointTexture
        {
            get
            {
                // With no Brush there is no texture; callers must handle a null PointTexture.
                if (Brush == null)
                {
                    return null;
                }
                if (_cachedTexture != null)
                {
                    return _cachedTexture;
                }
                var brush = Brush.Clone(); // Cloning the brush is crucial to decouple Visual tree from this instance
                // The brush is rendered onto a fixed 128 by 128 rectangle, so every custom marker
                // texture has that pixel size whatever marker Size is set.
                Shape rect = new Rectangle { Width = 128, Height = 128, Fill = brush };
                // A new texture is built only after the Brush (or a part of it) changes; otherwise the cached one is returned.
                _cachedTexture = Texture2D.FromWriteableBitmap(rect.RenderToBitmap());

                return _cachedTexture;
            }
        }

        /// <summary>
        /// Drops the cached texture when the Brush is replaced or changed in place.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == BrushProperty)
            {
                _cachedTexture = null;
            }
            base.OnPropertyChanged(e);
        }
    }
}
