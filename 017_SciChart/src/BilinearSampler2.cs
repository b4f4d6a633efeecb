/*
 * Fills a row of opaque RGBA pixels by filtered resampling with an iTaps by iTaps kernel. The
 * interpolator gives each position with 8 fraction bits. The reader returns the source block
 * starting iTapOffset pixels from that position, and each pixel is weighted by a row entry times a
 * column entry from the filter's table, which is indexed in steps of 256 per tap. Sums are
 * rounded, scaled back by 2^14 and clamped.
 */
using System;
using System.Text;

class BilinearSampler2 : IEffect
{
    const int c_iENT2 = 255; // for very fast calculation of modulo

    public BilinearSampler2(ReaderBase r_refSrc, IPathSink r_interpolator, SourceBinding r_fFilter) 
        : base(r_refSrc, r_interpolator, r_fFilter)
    {
        // The loop reads three bytes per pixel in blue, green, red order; the constructor throws
        // NotSupportedException unless GetBitsPerPixel returns 3.
        if (r_refSrc.Source.GetBitsPerPixel() != 3)
            throw new NotSupportedException(ResourceStore.GetString(24424));
    }

    public override void SampleBilinearRow(RgbaColor[] r_pDest, int r_iDestIndex, int r_iStartX, int r_iStartY, int r_iCount)
    {
        int iColor0, iColor1, iColor2, iX, iY, iCol, iRow, iWeightX, iRows;
        IPathSink interpolator = GetInterpolator();
        double dX = r_iStartX + GetSampleOffsetX();
        double dY = r_iStartY + GetSampleOffsetY();
        // BuildCells runs once before the loop; each pixel then reads its position with
        // GetFirstPair and ends with Flush.
        interpolator.BuildCells(dX, dY, r_iCount);
        int iTaps = this.filter.jne();
        int iTapOffset = this.filter.jnf();
        int[] weights = this.filter.jng();
        IPathSink transform = GetInterpolator();
        while (true)
        {
            transform.GetFirstPair(out r_iStartX, out r_iStartY);		// transform screen to image to get row and column in image
            r_iStartX -= GetSubpixelSampleOffsetX();
            r_iStartY -= GetSubpixelSampleOffsetY();
            iX = r_iStartX;
            iY = r_iStartY;
            iCol = iX >> 8;
            iRow = iY >> 8;

            iColor0 = iColor1 = iColor2 = 8192;	// forces rounding

            iWeightX = iX & c_iENT2;
            iRows = iTaps;
            // Weight indices start at 255 minus the fraction and grow by 256 per tap: a fraction
            // of 64 gives 191, 447, 703.
            iY = c_iENT2 - (iY & c_iENT2);

            int ji;
            byte[] j = GetSourceReader().ReadRegion(iCol + iTapOffset, iRow + iTapOffset, iTaps, out ji);
            while (true)
            {
                int iCols = iTaps;
                int iWeightY = weights[iY];
                iX = c_iENT2 - iWeightX;
                while (true)
                {
                    // Two table entries multiplied are cut back by 2^14 with rounding, and the
                    // accumulated sum is shifted by 14 again below.
                    int iVal = iWeightY * weights[iX] + 8192 >> 14;		// factor by which to multiply the pixel
                    iColor0 += iVal * j[ji + 2];
                    iColor1 += iVal * j[ji + 1];
                    iColor2 += iVal * j[ji];
                    if (--iCols == 0)
                        break;
                    iX += 256;
                    GetSourceReader().ReadNext(out ji);
                }
                if (--iRows == 0)
                    break;
                iY += 256;
                j = GetSourceReader().ReadNextRow(out ji);
            }

            // The 8192 start value makes this shift round to nearest instead of down.
            iColor0 >>= 14;
            iColor1 >>= 14;
            iColor2 >>= 14;

            // The uint cast turns any negative value into a huge one, so one compare catches both
            // ranges: -3 becomes 4294967293.
            if ((uint)iColor0 > 0xff)		// if outside (0,255) then set to max/min
            {
                if (iColor0 < 0)
                    iColor0 = 0;
                if (iColor0 > c_iENT2)
                    iColor0 = c_iENT2;
            }

            if ((uint)iColor1 > 0xff)
            {
                if (iColor1 < 0)
                    iColor1 = 0;
                if (iColor1 > c_iENT2)
                    iColor1 = c_iENT2;
            }

            if ((uint)iColor2 > 0xff)
            {
                if (iColor2 < 0)
                    iColor2 = 0;
                if (iColor2 > c_iENT2)
                    iColor2 = c_iENT2;
            }

            r_pDest[r_iDestIndex].ByteAlpha = c_iENT2;		// set the alpha to opaque
            r_pDest[r_iDestIndex].ByteRed = (byte)iColor0;
            r_pDest[r_iDestIndex].ByteGreen = (byte)iColor1;
            r_pDest[r_iDestIndex].ByteBlue = (byte)iColor2;

            r_iDestIndex++;		// move to the next pixel of the destination

            transform.Flush();

            if (--r_iCount == 0) // if processed entire row then exit loop
                break;
        }
    }
}
