/*
 * Sets up running values for walking a raster past an edge. cursor is a signed edge function of
 * the point (originX + 128, originY + 128) against the line from (x1, y1) to (x2, y2). colorG is
 * the same point's position along the edge's direction, and colorR and colorB are built from the p
 * coordinates. The constructor shifts the steps once at the end. The Advance, Retreat and Step
 * methods then update all four values by adding or subtracting groups of steps rather than
 * recomputing them, and the getters expose the results.
 */
#pragma warning disable 420

using System.Windows;

internal class EdgeGradientSetup
{
    private int stepA;
    private int stepB;
    private int stepC;
    private int stepD;
    private int stepE;
    private int stepF;
    private int stepG;
    private int stepH;
    private int cursor;
    private int colorR;
    private int colorG;
    private int colorB;
    private int scale;

    public EdgeGradientSetup()
    {
    }

    public EdgeGradientSetup(
      int x1,
      int y1,
      int x2,
      int y2,
      int p11,
      int p12,
      int p21,
      int p22,
      int width,
      double height,
      int originX,
      int originY)
    {
        // stepA and stepB hold the edge's x and y extents. After the shift at the end, stepB is
        // the change in cursor for a 256-unit move in +x, and stepA is the change for a 256-unit
        // move in -y.
        stepA = x2 - x1;
        stepB = y2 - y1;
        stepC = Geometry.gyd(p11) - Geometry.gyd(x1);
        stepD = Geometry.gyd(p12) - Geometry.gyd(y1);
        stepG = Geometry.gyd(p21) - Geometry.gyd(x2);
        stepH = Geometry.gyd(p22) - Geometry.gyd(y2);
        // For x1 = 0, y1 = 0, x2 = 256, y2 = 0 and origin (0, 0), this gives -(128 * 256) =
        // -32768. Adding the shifted stepA (65536) then yields 32768, which is the value at
        // originY = -256.
        cursor = ArrayOps.RoundToNearestInt((double)(originX + 128 - x2) * (double)stepB - (double)(originY + 128 - y2) * (double)stepA);
        colorR = (Geometry.gyd(originX + 128) - Geometry.gyd(p11)) * stepD - (Geometry.gyd(originY + 128) - Geometry.gyd(p12)) * stepC;
        colorB = (Geometry.gyd(originX + 128) - Geometry.gyd(p21)) * stepH - (Geometry.gyd(originY + 128) - Geometry.gyd(p22)) * stepG;
        scale = (int)ArrayOps.RoundToUInt(width / height);
        double area = width * height;
        // Edge direction in 1/256 units, divided by width * height. An x extent of 2 with width
        // and height of 1 gives (2 << 8) / 1 = 512.
        int deltaX = ArrayOps.RoundToNearestInt((x2 - x1 << 8) / area);
        int deltaY = ArrayOps.RoundToNearestInt((y2 - y1 << 8) / area);
        stepE = -deltaY;
        stepF = deltaX;
        // Expands to ((px - x1) * deltaX + (py - y1) * deltaY) >> 8, because the deltaX * deltaY
        // terms cancel. This is a dot product, so colorG measures position along the edge, not
        // across it.
        colorG = (originX + 128 - (x1 - deltaY)) * stepF - (originY + 128 - (y1 + deltaX)) * stepE >> 8;
        // The shifts come last because the values above need the unshifted differences. stepE and
        // stepF stay unshifted since colorG was already divided by 256.
        stepA <<= 8;
        stepB <<= 8;
        stepC <<= 4;
        stepD <<= 4;
        stepG <<= 4;
        stepH <<= 4;
    }

    /// <summary>
    /// Adds the B, D, F and H group, which for cursor is a 256-unit move in +x. RetreatAlongEdge
    /// subtracts the same group and undoes it exactly.
    /// </summary>
    public void AdvanceAlongEdge()
    {
        cursor += stepB;
        colorR += stepD;
        colorG += stepF;
        colorB += stepH;
    }

    public void RetreatAlongEdge()
    {
        cursor -= stepB;
        colorR -= stepD;
        colorG -= stepF;
        colorB -= stepH;
    }

    /// <summary>
    /// Subtracts the A, C, E and G group, which for cursor is a 256-unit move in +y. AdvanceByStepA
    /// is its inverse.
    /// </summary>
    public void RetreatByStepA()
    {
        cursor -= stepA;
        colorR -= stepC;
        colorG -= stepE;
        colorB -= stepG;
    }

    public void AdvanceByStepA()
    {
        cursor += stepA;
        colorR += stepC;
        colorG += stepE;
        colorB += stepG;
    }

    /// <summary>
    /// Adds the B group, then adjusts by the A group according to dir: dir &gt; 0 subtracts it, dir
    /// &lt; 0 adds it, and 0 leaves it out. When the first test is taken, the second returns early,
    /// so at most one A adjustment happens.
    /// </summary>
    public void StepForwardScanline(int dir)
    {
        cursor += stepB;
        colorR += stepD;
        colorG += stepF;
        colorB += stepH;
        if (dir > 0)
        {
            cursor -= stepA;
            colorR -= stepC;
            colorG -= stepE;
            colorB -= stepG;
        }

        if (dir >= 0)
            return;
        cursor += stepA;
        colorR += stepC;
        colorG += stepE;
        colorB += stepG;
    }

    /// <summary>
    /// Same dir handling as StepForwardScanline, but it starts by subtracting the B group.
    /// </summary>
    public void StepBackScanline(int dir)
    {
        cursor -= stepB;
        colorR -= stepD;
        colorG -= stepF;
        colorB -= stepH;
        if (dir > 0)
        {
            cursor -= stepA;
            colorR -= stepC;
            colorG -= stepE;
            colorB -= stepG;
        }

        if (dir >= 0)
            return;
        cursor += stepA;
        colorR += stepC;
        colorG += stepE;
        colorB += stepG;
    }

    /// <summary>
    /// Subtracts the A group first, then adds the B group for dir &gt; 0 or subtracts it for dir
    /// &lt; 0.
    /// </summary>
    public void StepBackwardScanline(int dir)
    {
        cursor -= stepA;
        colorR -= stepC;
        colorG -= stepE;
        colorB -= stepG;
        if (dir > 0)
        {
            cursor += stepB;
            colorR += stepD;
            colorG += stepF;
            colorB += stepH;
        }

        if (dir >= 0)
            return;
        cursor -= stepB;
        colorR -= stepD;
        colorG -= stepF;
        colorB -= stepH;
    }

    /// <summary>
    /// Adds the A group, then follows dir exactly as StepBackwardScanline does.
    /// </summary>
    public void StepForwardByScanline(int dir)
    {
        cursor += stepA;
        colorR += stepC;
        colorG += stepE;
        colorB += stepG;
        if (dir > 0)
        {
            cursor += stepB;
            colorR += stepD;
            colorG += stepF;
            colorB += stepH;
        }

        if (dir >= 0)
            return;
        cursor -= stepB;
        colorR -= stepD;
        colorG -= stepF;
        colorB -= stepH;
    }

    /// <summary>
    /// These return the running values and the shifted steps, not the constructor's raw
    /// differences.
    /// </summary>
    public int GetCursor() => cursor;

    public int GetColorR() => colorR;

    public int GetColorG() => colorG;

    public int GetColorB() => colorB;

    public int GetStepA() => stepA;

    public int GetStepB() => stepB;

    public int GetStepC() => stepC;

    public int GetStepD() => stepD;

    public int GetStepE() => stepE;

    public int GetStepF() => stepF;

    public int GetStepG() => stepG;

    public int GetStepH() => stepH;

    public int GetScale() => scale;
}
