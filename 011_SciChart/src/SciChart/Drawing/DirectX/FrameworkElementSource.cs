/*
 * Turns a WPF FrameworkElement into a cell image by laying it out at its natural size and
 * rendering it to a bitmap. The constructor lays the element out once to get an initial size.
 * CreateBitmapSource lays it out again, so any changes to the element show up in the output.
 */
using System.Windows;
using System.Windows.Media;

using SciChart.Core;

namespace SciChart.Drawing.DirectX
{

    class FrameworkElementSource : CellImageSource
    {
        private readonly FrameworkElement _element;
        public FrameworkElementSource(Direct3D11RenderContext bridge, FrameworkElement element, ScaleMode scaleMode, long id)
            : base(bridge, scaleMode, id)
        {
            _element = element;
            // Measuring against infinite space lets the element report its unconstrained size,
            // which Arrange then uses.
            _element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _element.Arrange(new Rect(new Point(0, 0), _element.DesiredSize));
            // The cast truncates, e.g. 10.7 gives 10; sizes below 1 become 0 here and are only
            // clamped in CreateBitmapSource.
            Width = (int)_element.DesiredSize.Width;
            Height = (int)_element.DesiredSize.Height;
            CachedObject = _element;
        }

        protected override System.Windows.Media.Imaging.BitmapSource CreateBitmapSource()
        {
            _element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _element.Arrange(new Rect(new Point(0, 0), _element.DesiredSize));

            // Need this hack because in some situations DesiredSize is less than 1 (a pixel)
            Width = (int)(_element.DesiredSize.Width < 1 ? 1 : _element.DesiredSize.Width);
            Height = (int)(_element.DesiredSize.Height < 1 ? 1 : _element.DesiredSize.Height);
            // At 96 DPI one device-independent unit maps to one pixel, so the bitmap matches
            // DesiredSize. Pbgra32 stores premultiplied alpha.
            var renderBitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)Width, (int)Height, 96, 96, PixelFormats.Pbgra32);
            renderBitmap.Render(_element);
            return renderBitmap;
        }
    }
}
