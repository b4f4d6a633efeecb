// Stand-in for LiveChartsCore.SkiaSharpView.WPF's CartesianChart: a control that draws its series
// and axes with the served LiveChartsCore.SkiaSharpView (an in-memory SKCartesianChart) into an
// image, again twice a second while it is shown, so changes to the bound data appear.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView.SKCharts;
using SkiaSharp;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.livecharts.com/2020", "LiveChartsCore.SkiaSharpView.WPF")]

namespace LiveChartsCore.SkiaSharpView.WPF
{
    public class CartesianChart : ContentControl
    {
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(
            nameof(Series), typeof(IEnumerable<ISeries>), typeof(CartesianChart), new PropertyMetadata(null));

        public static readonly DependencyProperty XAxesProperty = DependencyProperty.Register(
            nameof(XAxes), typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null));

        public static readonly DependencyProperty YAxesProperty = DependencyProperty.Register(
            nameof(YAxes), typeof(IEnumerable<ICartesianAxis>), typeof(CartesianChart), new PropertyMetadata(null));

        private readonly Image image = new Image { Stretch = System.Windows.Media.Stretch.None };
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };

        public CartesianChart()
        {
            Content = image;
            timer.Tick += (s, e) => Draw();
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        public IEnumerable<ISeries> Series
        {
            get => (IEnumerable<ISeries>)GetValue(SeriesProperty);
            set => SetValue(SeriesProperty, value);
        }

        public IEnumerable<ICartesianAxis> XAxes
        {
            get => (IEnumerable<ICartesianAxis>)GetValue(XAxesProperty);
            set => SetValue(XAxesProperty, value);
        }

        public IEnumerable<ICartesianAxis> YAxes
        {
            get => (IEnumerable<ICartesianAxis>)GetValue(YAxesProperty);
            set => SetValue(YAxesProperty, value);
        }

        private void Draw()
        {
            if (!IsVisible || ActualWidth < 1 || ActualHeight < 1 || Series == null)
                return;
            var chart = new SKCartesianChart
            {
                Width = (int)ActualWidth,
                Height = (int)ActualHeight,
                Background = SKColors.White,
                Series = Series,
            };
            if (XAxes != null)
                chart.XAxes = XAxes;
            if (YAxes != null)
                chart.YAxes = YAxes;
            using var stream = new MemoryStream();
            chart.SaveImage(stream, SKEncodedImageFormat.Png, 100);
            stream.Position = 0;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            image.Source = bitmap;
        }
    }
}
