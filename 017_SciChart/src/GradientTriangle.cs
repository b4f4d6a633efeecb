/// <summary>
/// Tracks three signed quantities for a point (px, py) against the corner points given as x0..y3,
/// and updates them by fixed steps instead of recomputing. The constructor computes Length as a
/// cross product of the point offset with the first-to-second point edge, and the two accumulators
/// as cross products built from Geometry.gyd of the coordinates. It then scales the step sizes by
/// 256 and 16. Each Apply…Offset call adds or subtracts one or two of these steps to all three
/// values together, so they stay in step. The getters expose the current values and the scaled
/// steps.
/// </summary>
internal struct GradientTriangle
{
    /// <summary>
    /// Differences from the first to the second point, before the constructor multiplies them by
    /// 256.
    /// </summary>
    private int deltaX;
    private int deltaY;
    /// <summary>
    /// Differences of Geometry.gyd values, before the constructor multiplies them by 16.
    /// </summary>
    private int shiftX;
    private int shiftY;
    private int slopeA;
    private int slopeB;
    private int length;
    private int accumulatorX;
    private int accumulatorY;

    public GradientTriangle(int x0, int y0, int x1, int y1, int x2, int y2, int x3, int y3, int px, int py)
    {
        deltaX = x1 - x0;
        deltaY = y1 - y0;
        shiftX = Geometry.gyd(x2) - Geometry.gyd(x0);
        shiftY = Geometry.gyd(y2) - Geometry.gyd(y0);
        slopeA = Geometry.gyd(x3) - Geometry.gyd(x1);
        slopeB = Geometry.gyd(y3) - Geometry.gyd(y1);
        // The products are taken in double and then rounded, so two large int products cannot
        // overflow before rounding. Example: px=py=x1=y1=0 with deltaY=3 and deltaX=1 gives 128*3
        // - 128*1 = 256.
        length = ArrayOps.RoundToNearestInt((double) (px + 128 - x1) * (double) deltaY - (double) (py + 128 - y1) * (double) deltaX);
        accumulatorX = (Geometry.gyd(px + 128) - Geometry.gyd(x2)) * shiftY - (Geometry.gyd(py + 128) - Geometry.gyd(y2)) * shiftX;
        accumulatorY = (Geometry.gyd(px + 128) - Geometry.gyd(x3)) * slopeB - (Geometry.gyd(py + 128) - Geometry.gyd(y3)) * slopeA;
        // The shifts come after the three values are computed, so those formulas use the unscaled
        // differences. Because Length is linear in px, deltaY<<8 equals the change in Length when
        // px grows by 256. For example, 3 becomes 768.
        deltaX <<= 8;
        deltaY <<= 8;
        shiftX <<= 4;
        shiftY <<= 4;
        slopeA <<= 4;
        slopeB <<= 4;
    }

    private void IncrementByY()
    {
        length += deltaY;
        accumulatorX += shiftY;
        accumulatorY += slopeB;
    }

    private void DecrementByY()
    {
        length -= deltaY;
        accumulatorX -= shiftY;
        accumulatorY -= slopeB;
    }

    private void DecrementByX()
    {
        length -= deltaX;
        accumulatorX -= shiftX;
        accumulatorY -= slopeA;
    }

    private void IncrementByX()
    {
        length += deltaX;
        accumulatorX += shiftX;
        accumulatorY += slopeA;
    }

    /// <summary>
    /// Always takes the deltaY/shiftY/slopeB step forward. A positive offset also takes the X step
    /// backward, and a negative offset takes it forward. A zero offset takes only the first step.
    /// </summary>
    public void ApplyPositiveOffset(int offset)
    {
        length += deltaY;
        accumulatorX += shiftY;
        accumulatorY += slopeB;
        if (offset > 0)
        {
            length -= deltaX;
            accumulatorX -= shiftX;
            accumulatorY -= slopeA;
        }

        if (offset < 0)
        {
            length += deltaX;
            accumulatorX += shiftX;
            accumulatorY += slopeA;
        }
    }

    /// <summary>
    /// Same as ApplyPositiveOffset, except that the Y step is taken backward.
    /// </summary>
    public void ApplyNegativeOffset(int offset)
    {
        length -= deltaY;
        accumulatorX -= shiftY;
        accumulatorY -= slopeB;
        if (offset > 0)
        {
            length -= deltaX;
            accumulatorX -= shiftX;
            accumulatorY -= slopeA;
        }

        if (offset < 0)
        {
            length += deltaX;
            accumulatorX += shiftX;
            accumulatorY += slopeA;
        }
    }

    /// <summary>
    /// Always takes the X step backward, then moves the Y step in the direction of the offset's
    /// sign. A zero offset leaves the Y terms unchanged.
    /// </summary>
    public void ApplyRightOffset(int offset)
    {
        length -= deltaX;
        accumulatorX -= shiftX;
        accumulatorY -= slopeA;
        if (offset > 0)
        {
            length += deltaY;
            accumulatorX += shiftY;
            accumulatorY += slopeB;
        }

        if (offset < 0)
        {
            length -= deltaY;
            accumulatorX -= shiftY;
            accumulatorY -= slopeB;
        }
    }

    /// <summary>
    /// Mirror of ApplyRightOffset, except that the X step is taken forward.
    /// </summary>
    public void ApplyLeftOffset(int offset)
    {
        length += deltaX;
        accumulatorX += shiftX;
        accumulatorY += slopeA;
        if (offset > 0)
        {
            length += deltaY;
            accumulatorX += shiftY;
            accumulatorY += slopeB;
        }

        if (offset < 0)
        {
            length -= deltaY;
            accumulatorX -= shiftY;
            accumulatorY -= slopeB;
        }
    }

    /// <summary>
    /// Getters only read state. They do not change it.
    /// </summary>
    public int Length()
    {
        return length;
    }

    public int AccumulatorX()
    {
        return accumulatorX;
    }

    public int AccumulatorY()
    {
        return accumulatorY;
    }

    private int GetDeltaX()
    {
        return deltaX;
    }

    private int GetDeltaY()
    {
        return deltaY;
    }

    /// <summary>
    /// These return the steps after scaling by 16, not the raw differences.
    /// </summary>
    public int ReadShiftX()
    {
        return shiftX;
    }

    public int ReadShiftY()
    {
        return shiftY;
    }

    public int ReadSlopeA()
    {
        return slopeA;
    }

    public int ReadSlopeB()
    {
        return slopeB;
    }
}
