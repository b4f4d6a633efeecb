/// <summary>
/// Bilinearly samples a four-channel surface for a row of pixels, using a stored brush color
/// wherever a tap falls outside the surface. An identity AffineTransform inside a ChainedSource
/// interpolator takes a direct copy path. Otherwise each pixel is classed by its top-left tap: all
/// four taps inside, all outside (brush alone), or a one-pixel border band where BlendEdgeSample
/// decides per tap. Tap weights are (256 - fx or fx) times (256 - fy or fy), totalling 65536.
/// </summary>
class TileSampler : IEffect
{
    /// <summary>
    /// Brush color held as RgbaColor; GetSource returns it and SetSource replaces it by converting
    /// through ToRgba.
    /// </summary>
    private RgbaColor _brush;
    const int c_iBits = 8;
    const int c_iENT = 256;
    const int c_iENT2 = 255;

    public TileSampler(ReaderBase r_refSrc, IColorValue r_wRrush, IPathSink r_interpolator)
        : base(r_refSrc, r_interpolator, null)
    {
        _brush = r_wRrush.ToRgba();
    }

    public IColorValue GetSource()
    {
        return _brush;
    }

    public void SetSource(IColorValue r_wRrush)
    {
        _brush = r_wRrush.ToRgba();
    }

    public override void SampleTiledRow(RgbaColor[] r_pDest, int r_iDestIndex, int r_iStartX, int r_iStartY, int r_iCount)
    {
        PixelSurface r_whSrc = (PixelSurface)GetSourceReader().Source;
        int offset;
        byte[] pixels;

        // With an identity transform the row is copied straight from (r_iStartX, r_iStartY), with
        // no BuildCells call and no sample offsets. It takes four bytes per pixel from one array
        // run, and the do-while needs r_iCount of at least 1.
        if (this.interpolator.GetType() == typeof(ChainedSource)
            && ((ChainedSource)this.interpolator).Tile().GetType() == typeof(AffineTransform)
            && ((AffineTransform)((ChainedSource)this.interpolator).Tile()).IsIdentity())
        {
            pixels = r_whSrc.GetPixelsAt(r_iStartX, r_iStartY, out offset);
            do
            {
                r_pDest[r_iDestIndex].ByteBlue = pixels[offset++];
                r_pDest[r_iDestIndex].ByteGreen = pixels[offset++];
                r_pDest[r_iDestIndex].ByteRed = pixels[offset++];
                r_pDest[r_iDestIndex].ByteAlpha = pixels[offset++];
                r_iDestIndex++;
            } while (--r_iCount != 0);
            return;
        }

        GetInterpolator().BuildCells(r_iStartX + GetSampleOffsetX(), r_iStartY + GetSampleOffsetY(), r_iCount);
        int[] colors = new int[4];
        int iRed = _brush.ByteRed;
        int iGreen = _brush.ByteGreen;
        int iBlue = _brush.ByteBlue;
        int iAlpha = _brush.ByteAlpha;
        // Used below as the byte step to the right-hand neighbour.
        int iPixelSize = GetSourceReader().Source.GetBitsPerPixel();
        int iMaxX = r_whSrc.Width - 1;
        int iMaxY = r_whSrc.Height - 1;
        IPathSink interpolator = GetInterpolator();

        do
        {
            int x, y;
            interpolator.GetFirstPair(out x, out y); // transform screen to image to get row and column in image
            x -= GetSubpixelSampleOffsetX();
            y -= GetSubpixelSampleOffsetY();

            int iX = x >> c_iBits;
            int iY = y >> c_iBits;
            int iWeight;

            // With iMaxX = 99, columns up to 98 are interior because their right neighbour 99
            // exists; 99 and -1 fall in the border band; below -1 or above 99 every tap is
            // outside.
            if (iX >= 0 && iY >= 0 && iX < iMaxX && iY < iMaxY)
            {
                colors[0] = colors[1] = colors[2] = colors[3] = 32768;
                x &= c_iENT2;
                y &= c_iENT2;

                pixels = r_whSrc.GetPixelsAt(iX, iY, out offset);
                iWeight = (c_iENT - x) * (c_iENT - y);
                // Taps weighing 255 or less are skipped, since 255 * 255 adds under one unit after
                // the shift; for x = 64, y = 0 both lower taps weigh 0.
                if (iWeight > c_iENT2)
                {
                    colors[0] += iWeight * pixels[offset + 2];
                    colors[1] += iWeight * pixels[offset + 1];
                    colors[2] += iWeight * pixels[offset];
                    colors[3] += iWeight * pixels[offset + 3];
                }

                iWeight = x * (c_iENT - y);
                if (iWeight > c_iENT2)
                {
                    offset += iPixelSize;
                    colors[0] += iWeight * pixels[offset + 2];
                    colors[1] += iWeight * pixels[offset + 1];
                    colors[2] += iWeight * pixels[offset];
                    colors[3] += iWeight * pixels[offset + 3];
                }

                iWeight = (c_iENT - x) * y;
                // The row advances before the test, so the fourth tap reads the lower row even
                // when the third is skipped.
                iY++;
                if (iWeight > c_iENT2)
                {
                    pixels = r_whSrc.GetPixelsAt(iX, iY, out offset);
                    colors[0] += iWeight * pixels[offset + 2];
                    colors[1] += iWeight * pixels[offset + 1];
                    colors[2] += iWeight * pixels[offset];
                    colors[3] += iWeight * pixels[offset + 3];
                }

                iWeight = x * y;
                if (iWeight > c_iENT2)
                {
                    pixels = r_whSrc.GetPixelsAt(iX + 1, iY, out offset);
                    colors[0] += iWeight * pixels[offset + 2];
                    colors[1] += iWeight * pixels[offset + 1];
                    colors[2] += iWeight * pixels[offset];
                    colors[3] += iWeight * pixels[offset + 3];
                }

                // Weights sum to 65536, so with the 32768 start this rounds and stays within 255
                // without a clamp: (65536 * 255 + 32768) >> 16 = 255.
                colors[0] >>= 16;
                colors[1] >>= 16;
                colors[2] >>= 16;
                colors[3] >>= 16;
            }
            else if (iX < -1 || iY < -1 || iX > iMaxX || iY > iMaxY)
            {
                // Far outside, the brush is used unscaled, so no shift follows.
                colors[0] = iRed;
                colors[1] = iGreen;
                colors[2] = iBlue;
                colors[3] = iAlpha;
            }
            else
            {
                colors[0] = colors[1] = colors[2] = colors[3] = 32768;
                x &= c_iENT2;
                y &= c_iENT2;

                iWeight = (c_iENT - x) * (c_iENT - y);
                if (iWeight > c_iENT2)
                    BlendEdgeSample(colors, iRed, iGreen, iBlue, iAlpha, r_whSrc, iMaxX, iMaxY, iX, iY, iWeight);

                // The index walk visits (iX, iY), (iX+1, iY), (iX, iY+1) and (iX+1, iY+1) in that
                // order.
                iX++;
                iWeight = x * (c_iENT - y);
                if (iWeight > c_iENT2)
                    BlendEdgeSample(colors, iRed, iGreen, iBlue, iAlpha, r_whSrc, iMaxX, iMaxY, iX, iY, iWeight);

                iX--;
                iY++;
                iWeight = (c_iENT - x) * y;
                if (iWeight > c_iENT2)
                    BlendEdgeSample(colors, iRed, iGreen, iBlue, iAlpha, r_whSrc, iMaxX, iMaxY, iX, iY, iWeight);

                iX++;
                iWeight = x * y;
                if (iWeight > c_iENT2)
                    BlendEdgeSample(colors, iRed, iGreen, iBlue, iAlpha, r_whSrc, iMaxX, iMaxY, iX, iY, iWeight);

                colors[0] >>= 16;
                colors[1] >>= 16;
                colors[2] >>= 16;
                colors[3] >>= 16;
            }

            // Alpha here comes from the source or the brush, not a fixed opaque value.
            r_pDest[r_iDestIndex].ByteRed = (byte)colors[0];
            r_pDest[r_iDestIndex].ByteGreen = (byte)colors[1];
            r_pDest[r_iDestIndex].ByteBlue = (byte)colors[2];
            r_pDest[r_iDestIndex].ByteAlpha = (byte)colors[3];
            r_iDestIndex++;       // move to the next pixel of the destination

            interpolator.Flush();
        } while (--r_iCount != 0);
    }

    /// <summary>
    /// The uint casts make -1 exceed any maximum, so one compare per axis sends both negative and
    /// too-large coordinates to the brush color.
    /// </summary>
    private void BlendEdgeSample(int[] colors, int iRed, int iGreen, int iBlue, int iAlpha, Surface surface, int iMaxX, int iMaxY, int iX, int iY, int iWeight)
    {
        if ((uint)iX > (uint)iMaxX || (uint)iY > (uint)iMaxY)
        {
            colors[0] += iRed * iWeight;
            colors[1] += iGreen * iWeight;
            colors[2] += iBlue * iWeight;
            colors[3] += iAlpha * iWeight;
            return;
        }

        int offset = surface.GetPixelOffset(iX, iY);
        byte[] pixels = surface.GetPixels();
        colors[0] += iWeight * pixels[offset + 2];
        colors[1] += iWeight * pixels[offset + 1];
        colors[2] += iWeight * pixels[offset];
        colors[3] += iWeight * pixels[offset + 3];
    }
}
