/// <summary>
/// Exact bilinear blend of the 2x2 neighbourhood with 8-bit fractions; the output is always opaque.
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

		int ji;
		byte[] l = r_refSrc.GetPixelsWithOffset(out ji);
		RgbaColor color = default(RgbaColor);

		while (true)
		{
			int iI, ii;
			interpolator.GetFirstPair(out iI, out ii);        // transform screen to image to get row and column in image
			iI -= GetSubpixelSampleOffsetX();
			ii -= GetSubpixelSampleOffsetY();

			int iX = iI >> 8;
			int iY = ii >> 8;

			int iColor0, iColor1, iColor2, q;
			// The four weights always sum to 256 * 256 = 65536, so starting at half of that makes
			// the shift by 16 round to nearest.
			iColor0 = iColor1 = iColor2 = 32768;         // 32768 = 2^15 forces rounding

			iI &= c_iENT2;
			ii &= c_iENT2;

			ji = r_refSrc.GetPixelOffset(iX, iY);
			// For example, fractions iI = 64 and ii = 0 give 192 * 256 = 49152 and 64 * 256 =
			// 16384, which sum to 65536.
			q = (c_iENT - iI) * (c_iENT - ii);
			iColor0 += q * l[ji + 2];
			iColor1 += q * l[ji + 1];
			iColor2 += q * l[ji];

			// 4 bytes per pixel, so this moves to the right-hand neighbour.
			ji += 4;
			q = iI * (c_iENT - ii);
			iColor0 += q * l[ji + 2];
			iColor1 += q * l[ji + 1];
			iColor2 += q * l[ji];

			iY++;
			ji = r_refSrc.GetPixelOffset(iX, iY);
			q = (c_iENT - iI) * ii;
			iColor0 += q * l[ji + 2];
			iColor1 += q * l[ji + 1];
			iColor2 += q * l[ji];

			ji += 4;
			q = iI * ii;
			iColor0 += q * l[ji + 2];
			iColor1 += q * l[ji + 1];
			iColor2 += q * l[ji];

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
