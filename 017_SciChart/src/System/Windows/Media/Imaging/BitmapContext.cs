using System.Runtime.InteropServices;

namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// Holds a WriteableBitmap locked while its back buffer is read or written; disposing unlocks
    /// it, marking the whole bitmap dirty when it was opened for writing.
    /// </summary>
    public sealed unsafe class BitmapContext : IDisposable
    {
        private readonly WriteableBitmap _bitmap;
        private readonly ReadWriteMode _mode;

        internal BitmapContext(WriteableBitmap bitmap, ReadWriteMode mode)
        {
            _bitmap = bitmap;
            _mode = mode;
            bitmap.Lock();
            Pixels = (int*)bitmap.BackBuffer;
            Width = bitmap.PixelWidth;
            Height = bitmap.PixelHeight;
        }

        public int* Pixels { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>
        /// The number of pixels.
        /// </summary>
        public int Length
        {
            get { return Width * Height; }
        }

        /// <summary>
        /// Copies count bytes of src, from element srcOffset, to the pixels from byte destOffset.
        /// </summary>
        public static void BlockCopy(int[] src, int srcOffset, BitmapContext dest, int destOffset, int count)
        {
            Marshal.Copy(src, srcOffset, (IntPtr)((byte*)dest.Pixels + destOffset), count / sizeof(int));
        }

        /// <summary>
        /// Copies count bytes of src's pixels, from byte srcOffset, to dest's pixels from byte destOffset.
        /// </summary>
        public static void BlockCopy(BitmapContext src, int srcOffset, BitmapContext dest, int destOffset, int count)
        {
            Buffer.MemoryCopy((byte*)src.Pixels + srcOffset, (byte*)dest.Pixels + destOffset, count, count);
        }

        public void Dispose()
        {
            if (_mode == ReadWriteMode.ReadWrite)
            {
                _bitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
            }

            _bitmap.Unlock();
        }
    }
}
