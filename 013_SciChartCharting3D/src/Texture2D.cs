using System;
using System.Windows.Media.Imaging;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D
{
    /// <summary>
    /// A 2D texture of the engine, made from a bitmap or handed over by the engine itself.
    /// </summary>
    public class Texture2D : IDisposable
    {
        private readonly bool _noDispose;

        /// <summary>
        /// An empty texture of the given size; <see cref="WritePixels"/> fills it.
        /// </summary>
        public Texture2D(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Wraps a texture of the engine; with noDispose, disposing this leaves it to the engine.
        /// </summary>
        public Texture2D(SELLAVEXTexture nativeTexture, bool noDispose = false)
        {
            NativeTexture = nativeTexture;
            Width = (int)nativeTexture.GetWidth();
            Height = (int)nativeTexture.GetHeight();
            _noDispose = noDispose;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// The texture of the engine; null until the pixels are written.
        /// </summary>
        public SELLAVEXTexture NativeTexture { get; private set; }

        public static Texture2D FromWriteableBitmap(WriteableBitmap bitmap)
        {
            var texture = new Texture2D(bitmap.PixelWidth, bitmap.PixelHeight);
            texture.WritePixels(bitmap);
            return texture;
        }

        /// <summary>
        /// Writes the bitmap's 32-bit pixels into the texture, which is made on the first call.
        /// </summary>
        public void WritePixels(WriteableBitmap bitmap)
        {
            if (bitmap.PixelWidth != Width || bitmap.PixelHeight != Height)
            {
                throw new ArgumentException(string.Format("The bitmap is {0}x{1}, the texture {2}x{3}", bitmap.PixelWidth, bitmap.PixelHeight, Width, Height), "bitmap");
            }

            NativeTexture = NativeTexture ?? new SELLAVEXTexture();
            bitmap.Lock();
            try
            {
                NativeTexture.Create((uint)Width, (uint)Height, 1, eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_A8R8G8B8, bitmap.BackBuffer, false);
            }
            finally
            {
                bitmap.Unlock();
            }
        }

        public void Dispose()
        {
            if (!_noDispose && NativeTexture != null)
            {
                NativeTexture.Dispose();
            }
            NativeTexture = null;
        }
    }
}
