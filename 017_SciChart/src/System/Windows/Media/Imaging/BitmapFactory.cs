namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// Creates the WriteableBitmaps the renderers draw into.
    /// </summary>
    public static class BitmapFactory
    {
        /// <summary>
        /// A premultiplied BGRA bitmap at 96 dpi, all pixels transparent.
        /// </summary>
        public static WriteableBitmap New(int pixelWidth, int pixelHeight)
        {
            return new WriteableBitmap(pixelWidth, pixelHeight, 96.0, 96.0, PixelFormats.Pbgra32, null);
        }
    }
}
