/*
 * Turns a WPF Brush into a Texture2D for coloring 3D meshes. The Brush dependency property feeds
 * GetTexture, which clones the brush and forces linear gradients to run left to right. It then
 * paints the brush into a Rectangle of the requested size, renders that to a bitmap and wraps it
 * as a texture. Changing Brush calls OnColorPaletteChanged so that dependents can refresh.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Drawing.Extensions;

namespace SciChart.Charting3D.RenderableSeries
{
    public class BrushColorPalette : MeshColorPalette
    {
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register("Brush", typeof(Brush),
            typeof(BrushColorPalette), new PropertyMetadata(null, OnBrushDependencyPropertyChanged));

        public BrushColorPalette()
        {
            DefaultStyleKey = typeof(BrushColorPalette);
        }

        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        public override Texture2D GetTexture(Size size)
        {
            return GetTexture(size, Brush);
        }

        public static Texture2D GetTexture(Size size, Brush brush)
        {
            // A null brush yields no texture rather than an exception.
            if (brush == null)
            {
                return null;
            }

            // Cloning means resetting the gradient points below leaves the caller's brush
            // unchanged.
            Brush brushClone = brush.Clone();
            if (brushClone is LinearGradientBrush)
            {
                ((LinearGradientBrush)brushClone).StartPoint = new Point(0, 0); //for gradient texture
                ((LinearGradientBrush)brushClone).EndPoint = new Point(1, 0); //for gradient texture
            }

            //1. Render brush into image
            Rectangle image = new Rectangle
            {
                Width = size.Width,
                Height = size.Height,
                Fill = brushClone
            };

            //2. Create Texture
            return Texture2D.FromWriteableBitmap(image.RenderToBitmap());
        }
        private static void OnBrushDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast and the null-conditional call skip the notification when the owner is
            // not a BrushColorPalette.
            var palette = d as BrushColorPalette;
            palette?.OnColorPaletteChanged();
        }
    }
}
