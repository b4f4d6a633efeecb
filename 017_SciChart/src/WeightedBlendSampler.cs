/// <summary>
/// Bilinearly samples a surface of four-byte pixels into a row of opaque RGBA pixels. Each
/// interpolated position has 8 fraction bits. The four surrounding pixels are weighted by products
/// of the fractions and their complements out of 256, which total 65536. The source alpha byte is
/// not read.
/// </summary>
class WeightedBlendSampler : IEffect
{
    const int c_iBits = 8;
    const int c_iENT = 256;
    const int c_iENT2 = 255;

    public WeightedBlendSampler(ReaderBase r_refSrc, IPathSink r_interpolator)
        : base(r_refSrc, r_interpolator, null){}

	public override void SampleTiledRow(RgbaColor[] r_pDest, int r_iDestIndex, int r_iStartX, int r_iStartY, int r_iCount)
	{
		GetInterpolator().BuildCells(r_iStartX + GetSampleOffsetX(), r_iStartY + GetSampleOffsetY(), r_iCount);
		PixelSurface r_refSrc = (PixelSurface)GetSourceReader().Source;
		IPathSink interpolator = GetInterpolator();

		int offset;
		// The pixel array is taken once; its offset is replaced per pixel by GetPixelOffset.
		byte[] pixels = r_refSrc.GetPixelsWithOffset(out offset);
		RgbaColor color = default(RgbaColor);

		while (true)
		{
			int x, y;
			interpolator.GetFirstPair(out x, out y);        // transform screen to image to get row and column in image
			x -= GetSubpixelSampleOffsetX();
			y -= GetSubpixelSampleOffsetY();

			int iX = x >> c_iBits;
			int iY = y >> c_iBits;

			int iColor0, iColor1, iColor2, weight;
			iColor0 = iColor1 = iColor2 = 32768;         // 32768 = 2^15 forces rounding

			x &= c_iENT2;
			y &= c_iENT2;

			// Taps are read without bounds checks, so positions must keep (iX + 1, iY + 1) inside
			// the surface.
			offset = r_refSrc.GetPixelOffset(iX, iY);
			// For example, fractions x = 64 and y = 0 give 192 * 256 = 49152 and 64 * 256 =
			// 16384, which sum to 65536.
			weight = (c_iENT - x) * (c_iENT - y);
			iColor0 += weight * pixels[offset + 2];
			iColor1 += weight * pixels[offset + 1];
			iColor2 += weight * pixels[offset];

			// Four bytes per pixel, so this is the right-hand neighbour.
			offset += 4;
			weight = x * (c_iENT - y);
			iColor0 += weight * pixels[offset + 2];
			iColor1 += weight * pixels[offset + 1];
			iColor2 += weight * pixels[offset];

			iY++;
			offset = r_refSrc.GetPixelOffset(iX, iY);
			weight = (c_iENT - x) * y;
			iColor0 += weight * pixels[offset + 2];
			iColor1 += weight * pixels[offset + 1];
			iColor2 += weight * pixels[offset];

			offset += 4;
			weight = x * y;
			iColor0 += weight * pixels[offset + 2];
			iColor1 += weight * pixels[offset + 1];
			iColor2 += weight * pixels[offset];

			// The 32768 start rounds the shift: four pixels of red 200 give (200 * 65536 + 32768)
			// >> 16 = 200.
			iColor0 >>= 16;
			iColor1 >>= 16;
			iColor2 >>= 16;

			color.ByteRed = (byte)iColor0;
			color.ByteGreen = (byte)iColor1;
			color.ByteBlue = (byte)iColor2;
			color.ByteAlpha = c_iENT2;      // set the alpha to opaque

			r_pDest[r_iDestIndex] = color;
			r_iDestIndex++;       // move to the next pixel of the destination

			interpolator.Flush();

			if (--r_iCount == 0) // if processed entire row then exit loop
				break;
		}
	}
}
