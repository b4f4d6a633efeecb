/*
 * Wraps an already built WriteableBitmap as a cell image source: its pixel width and height become
 * the image size, and the same bitmap is both the cached object and the returned bitmap source.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SharpDX.Direct3D11;
using SharpDX.DXGI;

using SciChart.Core;

namespace SciChart.Drawing.DirectX
{
    class BitmapSource : CellImageSource
    {
        private readonly WriteableBitmap _bitmapSource;

        public BitmapSource(Direct3D11RenderContext factoryBridge, WriteableBitmap bitmapSource, ScaleMode scaleMode, long id)
            : base(factoryBridge, scaleMode, id)
        {
            _bitmapSource = bitmapSource;
            Width = _bitmapSource.PixelWidth;
            Height = _bitmapSource.PixelHeight;
            CachedObject = _bitmapSource;
        }

        protected override System.Windows.Media.Imaging.BitmapSource CreateBitmapSource()
        {
            // No copy or rendering happens here, so later writes to the WriteableBitmap show up in
            // what this returns.
            return _bitmapSource;
        }
    }
}
