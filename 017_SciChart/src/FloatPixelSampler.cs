/// <summary>
/// Bilinearly samples a float RGBA image for a row of destination pixels. For each pixel the cursor
/// gives a float image position and the qny and qnz offsets are removed. The four pixels around
/// that position are then blended with weights built from the fractional parts, which sum to 1:
/// fractions 0.25 and 0.5 give 0.375, 0.125, 0.375 and 0.125. Channels are stored blue, green, red,
/// alpha.
/// </summary>
class FloatPixelSampler : FloatScanlineSampler
{
    public FloatPixelSampler(FloatReaderBase r_refSrc, FloatCursor r_interpolator)
        : base(r_refSrc, r_interpolator, null) {}

    public override void SampleFloatRow(FloatColor[] r_pDest, int r_iDestIndex, int r_iStartX, int r_iStartY, int r_iCount)
    {
        qoe().eco(r_iStartX + qny(), r_iStartY + qnz(), r_iCount);
        RasterBuffer r_refSrc = (RasterBuffer)qnw().vjg;
        FloatCursor interpolator = qoe();
        int ji;
        float[] l = r_refSrc.GetPixelsWithBase(out ji);
        FloatColor color = default(FloatColor);

        while (true)
        {
            float dX, dY;
            interpolator.ecp(out dX, out dY); // transform screen to image to get row and column in image
            dX -= qny();
            dY -= qnz();

            int iX = (int)dX;
            int iY = (int)dY;

            float fRed, fGreen, fBlue, fAlpha;
            fRed = fGreen = fBlue = fAlpha = 0f;

            dX -= iX;
            dY -= iY;
            ji = r_refSrc.GetIndex(iX, iY);

            float q = (1f - dX) * (1f - dY);
            fRed += q * l[ji + 2];
            fGreen += q * l[ji + 1];
            fBlue += q * l[ji];
            fAlpha += q * l[ji + 3];

            // Four floats per pixel, so this moves to the right-hand neighbour.
            ji += 4;
            q = dX * (1f - dY);
            fRed += q * l[ji + 2];
            fGreen += q * l[ji + 1];
            fBlue += q * l[ji];
            fAlpha += q * l[ji + 3];

            iY++;
            // The lower row's index comes from GetIndex again, as no row stride is used here.
            ji = r_refSrc.GetIndex(iX, iY);
            q = (1f - dX) * dY;
            fRed += q * l[ji + 2];
            fGreen += q * l[ji + 1];
            fBlue += q * l[ji];
            fAlpha += q * l[ji + 3];

            ji += 4;
            q = dX * dY;
            fRed += q * l[ji + 2];
            fGreen += q * l[ji + 1];
            fBlue += q * l[ji];
            fAlpha += q * l[ji + 3];

            color.RedChannel = fRed;
            color.GreenChannel = fGreen;
            color.BlueChannel = fBlue;
            color.AlphaChannel = fAlpha;

            r_pDest[r_iDestIndex] = color;
            r_iDestIndex++;		// move to the next pixel of the destination

            // ecq is called once per written pixel, after ecp has read that pixel's position.
            interpolator.ecq();

            if (--r_iCount == 0) // if processed entire row then exit loop
                break;
        }
    }
}
