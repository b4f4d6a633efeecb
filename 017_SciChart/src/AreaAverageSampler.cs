/*
 * Resamples a source image into a row of opaque RGBA pixels by area averaging. For each
 * destination pixel the interpolator gives a position with 8 fraction bits and a scale. The source
 * reader then hands out the footprint of iTaps scaled pixels row by row. Each pixel is weighted by
 * the product of two weight-table entries, and the sum is divided by the total weight and clamped
 * to 0..255.
 */
using System;
using System.Text;

class AreaAverageSampler : AreaScanlineSampler
{
    const int c_iENT2 = 255;
    const int c_iShift = 14;

    public AreaAverageSampler(ReaderBase r_refSrc, IPathSink r_interpolator, SourceBinding r_fFilter)
        : base(r_refSrc, r_interpolator, r_fFilter)
    {
        // Throws FormatException for any source whose format wvh value is not 24; the row loop
        // reads three bytes per pixel.
        if (r_refSrc.msq.GetFormat().wvh != 24)
            throw new FormatException(ResourceStore.GetString(24413));
    }

    public override void SampleAreaRow(RgbaColor[] r_pDest, int r_iDestIndex, int r_iStartX, int r_iStartY, int r_iCount)
    {
        IPathSink interpolator = GetInterpolator();
        interpolator.pbj(r_iStartX + GetSampleOffsetX(), r_iStartY + GetSampleOffsetY(), r_iCount);
        int[] colors = new int[3];
        int[] weights = uvg().jng();
        int iTaps = uvg().jne();
        int iLimit = iTaps << 8;

        while (true)
        {
            int iScaleX, iScaleY;
            interpolator.pbk(out r_iStartX, out r_iStartY); // transform screen to image to get row and column in image
            interpolator.pbp(out iScaleX, out iScaleY);
            hwn(ref iScaleX, ref iScaleY);

            // Step through the weight table per source pixel: a scale of 512 gives 128, and a zero
            // scale left by hwn would throw DivideByZeroException.
            int iStepX = 65536 / iScaleX;
            int iStepY = 65536 / iScaleY;
            int iHalfX = iTaps * iScaleX >> 1;
            int iHalfY = iTaps * iScaleY >> 1;
            // Shift binds looser than addition, so this rounds up: iTaps 2 and scale 512 give
            // (1024 + 255) >> 8 = 4 source columns.
            int iWidth = iTaps * iScaleX + c_iENT2 >> 8;

            r_iStartX += GetSubpixelSampleOffsetX() - iHalfX;
            r_iStartY += GetSubpixelSampleOffsetY() - iHalfY;

            colors[0] = colors[1] = colors[2] = 8192;

            int iRow = r_iStartY >> 8;
            // The starting weight index comes from the distance to the next whole pixel: fraction
            // 64 and step 128 give (191 * 128) >> 8 = 95.
            int iWeightY = (c_iENT2 - (r_iStartY & c_iENT2)) * iStepY >> 8;
            int iTotal = 0;
            int iCol = r_iStartX >> 8;
            int iStartWeightX = (c_iENT2 - (r_iStartX & c_iENT2)) * iStepX >> 8;

            int ji;
            byte[] j = GetSourceReader().swl(iCol, iRow, iWidth, out ji);
            while (true)
            {
                int iRowWeight = weights[iWeightY];
                int iWeightX = iStartWeightX;
                while (true)
                {
                    int iVal = iRowWeight * weights[iWeightX] + 8192 >> c_iShift;
                    // Source bytes are in blue, green, red order, so offset 2 feeds colors[0], the
                    // red channel.
                    colors[0] += j[ji + 2] * iVal;
                    colors[1] += j[ji + 1] * iVal;
                    colors[2] += j[ji] * iVal;
                    iTotal += iVal;
                    iWeightX += iStepX;
                    // The footprint ends once the weight index reaches iLimit, the iTaps * 256 end
                    // of the table.
                    if (iWeightX >= iLimit)
                        break;
                    j = GetSourceReader().swm(out ji);
                }
                iWeightY += iStepY;
                if (iWeightY >= iLimit)
                    break;
                j = GetSourceReader().swn(out ji);
            }

            colors[0] /= iTotal;
            colors[1] /= iTotal;
            colors[2] /= iTotal;

            // Clamped before the byte casts, which would otherwise wrap, for example 260 to 4.
            if (colors[0] < 0)
                colors[0] = 0;
            if (colors[1] < 0)
                colors[1] = 0;
            if (colors[2] < 0)
                colors[2] = 0;
            if (colors[0] > c_iENT2)
                colors[0] = c_iENT2;
            if (colors[1] > c_iENT2)
                colors[1] = c_iENT2;
            if (colors[2] > c_iENT2)
                colors[2] = c_iENT2;

            r_pDest[r_iDestIndex].ByteAlpha = c_iENT2;      // set the alpha to opaque
            r_pDest[r_iDestIndex].ByteRed = (byte)colors[0];
            r_pDest[r_iDestIndex].ByteGreen = (byte)colors[1];
            r_pDest[r_iDestIndex].ByteBlue = (byte)colors[2];

            r_iDestIndex++;       // move to the next pixel of the destination

            GetInterpolator().pbl();

            // The count is tested only after a pixel is written, so r_iCount must start at 1 or
            // more.
            if (--r_iCount == 0) // if processed entire row then exit loop
                break;
        }
    }
}
