/*
 * Wraps an existing WriteableBitmap as a DTC sprite whose size comes from the bitmap's pixel
 * dimensions, and returns that same bitmap from YC as its cached image.
 */
using System.Windows.Media.Imaging;

namespace A
{
    internal class WriteableBitmapSprite : DTC
    {
        private readonly WriteableBitmap _bitmap;

        public WriteableBitmapSprite(VTC context, WriteableBitmap bitmap, KTC format, long key) : base(context, format, key)
        {
            _bitmap = bitmap;
            Width = _bitmap.PixelWidth;
            Height = _bitmap.PixelHeight;
            CachedObject = _bitmap;
        }

        protected override BitmapSource YC()
        {
            return _bitmap;
        }
    }
}
