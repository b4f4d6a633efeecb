/*
 * Copies a row of pixels from a surface of depth 32 without filtering. Each destination pixel
 * takes the source pixel at the interpolated column and row with their 8 fraction bits dropped,
 * alpha included.
 */
using System;
using System.Text;

class RawPixelCopier : IEffect
{
    const int c_iBits = 8;
    const int c_iENT = 256;
    const int c_iENT2 = 255;

    public RawPixelCopier(ReaderBase r_refSrc, IPathSink r_interpolator)
        : base(r_refSrc, r_interpolator, null) {}

    public override void SampleTiledRow(RgbaColor[] r_pDest, int r_iDestIndex, int r_iStartX, int r_iStartY, int r_iCount)
    {
        PixelSurface r_whSrc = (PixelSurface)GetSourceReader().Source;

        // Checked on every call; any other depth throws NotSupportedException before anything is
        // written.
        if (r_whSrc.Depth != 32)
            throw new NotSupportedException(ResourceStore.GetString(20733));

        IPathSink interpolator = GetInterpolator();
        interpolator.BuildCells(r_iStartX + GetSampleOffsetX(), r_iStartY + GetSampleOffsetY(), r_iCount);
        byte[] pixels = r_whSrc.GetPixels();
        RgbaColor color = default(RgbaColor);

        while (true)
        {
            int x, y;
            interpolator.GetFirstPair(out x, out y); // transform screen to image to get row and column in image

            // x = 704 (2.75 pixels) selects column 2; the fraction is truncated, not rounded.
            int offset = r_whSrc.GetPixelOffset(x >> c_iBits, y >> c_iBits);

            // Source bytes are stored blue, green, red, alpha.
            color.ByteBlue = pixels[offset++];
            color.ByteGreen = pixels[offset++];
            color.ByteRed = pixels[offset++];
            color.ByteAlpha = pixels[offset++];

            r_pDest[r_iDestIndex] = color;
            r_iDestIndex++;		// move to the next pixel of the destination

            interpolator.Flush();

            if (--r_iCount == 0) // if processed entire row then exit loop
                break;
        }
    }
}
