/// <summary>
/// Evaluates the edge function of line (x0,y0)-(x1,y1) at (px+128, py+128), then updates it by
/// adding or subtracting stored coefficients, moving the point 256 units in x or y without
/// recomputing products; the sign gives the point's side of the line.
/// </summary>
internal struct LineEdgeWalker
{
    private int deltaX;
    private int deltaY;
    private int edgeValue;

    public LineEdgeWalker(int x0, int y0, int x1, int y1, int px, int py)
    {
        this.deltaX = x1 - x0;
        this.deltaY = y1 - y0;
        // Example: edge (0,0)-(512,256) with px=py=0 gives (128-512)*256 - (128-256)*512 = -32768;
        // the products are formed in double so they cannot wrap in int arithmetic.
        this.edgeValue = ArrayOps.RoundToNearestInt((double)(px + 128 - x1) * this.deltaY - (double)(py + 128 - y1) * this.deltaX);
        // After scaling, deltaY is the change for +256 in x and -deltaX the change for +256 in y.
        this.deltaX <<= 8;
        this.deltaY <<= 8;
    }

    public void AddRowStep()
    {
        this.edgeValue += this.deltaY;
    }

    public void SubtractRowStep()
    {
        this.edgeValue -= this.deltaY;
    }

    public void SubtractColumnStep()
    {
        this.edgeValue -= this.deltaX;
    }

    public void AddColumnStep()
    {
        this.edgeValue += this.deltaX;
    }

    /// <summary>
    /// Moves x by +256, then y by +256 when direction is positive or -256 when negative; a zero
    /// direction leaves only the x move.
    /// </summary>
    public void SeekRight(int direction)
    {
        this.edgeValue += this.deltaY;
        if (direction > 0)
        {
            this.edgeValue -= this.deltaX;
        }
        if (direction < 0)
        {
            this.edgeValue += this.deltaX;
        }
    }

    public void SeekLeft(int direction)
    {
        this.edgeValue -= this.deltaY;
        if (direction > 0)
        {
            this.edgeValue -= this.deltaX;
        }
        if (direction < 0)
        {
            this.edgeValue += this.deltaX;
        }
    }

    public void SeekUp(int direction)
    {
        this.edgeValue -= this.deltaX;
        if (direction > 0)
        {
            this.edgeValue += this.deltaY;
        }
        if (direction < 0)
        {
            this.edgeValue -= this.deltaY;
        }
    }

    public void SeekDown(int direction)
    {
        this.edgeValue += this.deltaX;
        if (direction > 0)
        {
            this.edgeValue += this.deltaY;
        }
        if (direction < 0)
        {
            this.edgeValue -= this.deltaY;
        }
    }

    public int GetCurrentValue()
    {
        return this.edgeValue;
    }

    public int GetWidth()
    {
        return this.deltaX;
    }

    public int GetHeight()
    {
        return this.deltaY;
    }
}
