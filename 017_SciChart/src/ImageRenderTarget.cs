using System.Windows.Media.Imaging;

/// <inheritdoc />
/// <summary>
/// Render target that copies the rendered pixels into a WriteableBitmap
/// </summary>
internal class ImageRenderTarget : WpfRenderTarget
{
    protected override void CopyPixelsToBitmap()
    {
        var bitmap = source as WriteableBitmap;
        if (bitmap != null)
        {
            // The back buffer may only be written between Lock and Unlock.
            bitmap.Lock();

            target.ReadPixelsData(bitmap.BackBuffer);

            // Marks the whole frame dirty so WPF presents the new pixels.
            bitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, PixelWidth, PixelHeight));

            bitmap.Unlock();

            targetImage.Source = source;
        }
    }
}
