/*
 * Lets a single Color be set in place of a brush. Each change to Fill builds a new SolidColorBrush
 * and stores it in the inherited Brush property, which in turn triggers the base palette's change
 * notification and its texture rendering.
 */
using System.Windows;
using System.Windows.Media;

namespace SciChart.Charting3D.RenderableSeries
{
    public class SolidColorBrushPalette : BrushColorPalette
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Color),
            typeof(SolidColorBrushPalette), new PropertyMetadata(default(Color), new PropertyChangedCallback(OnFillDependencyPropertyChanged)));

        public SolidColorBrushPalette()
        {
            DefaultStyleKey = typeof(SolidColorBrushPalette);
        }

        public Color Fill
        {
            get { return (Color) GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        private static void OnFillDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var solidColorPalette = d as SolidColorBrushPalette;
            if (solidColorPalette != null)
            {
                // SetCurrentValue keeps any binding or style on Brush in place instead of
                // overriding it with a local value.
                solidColorPalette.SetCurrentValue(BrushProperty, new SolidColorBrush((Color)e.NewValue));
            }
        }
    }
}
