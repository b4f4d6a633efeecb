/// <summary>
/// Tracks two edge functions side by side: sampleAccumulator is the same cross-product value
/// LineEdgeWalker computes for edge (x0,y0)-(x1,y1), and gradientAccumulator is a second one built
/// from Geometry.gyd of the coordinates, taken against vertex 2. Every stepping method changes both
/// by matching coefficients, A with C and B with D, so they move together through the same sequence
/// of steps; the four directional Step methods mirror LineEdgeWalker's Seek methods.
/// </summary>
internal struct QuadSampler
{
    private int edgeStepA;
    private int edgeStepB;
    private int edgeStepC;
    private int edgeStepD;
    private int sampleAccumulator;
    private int gradientAccumulator;

    public QuadSampler(int x0, int y0, int x1, int y1, int x2, int y2, int px, int py)
    {
        this.edgeStepA = x1 - x0;
        this.edgeStepB = y1 - y0;
        this.edgeStepC = Geometry.gyd(x2) - Geometry.gyd(x0);
        this.edgeStepD = Geometry.gyd(y2) - Geometry.gyd(y0);
        // Computed in double and rounded as in LineEdgeWalker; e.g. x0=y0=0, x1=512, y1=256,
        // px=py=0 gives -32768.
        this.sampleAccumulator = ArrayOps.RoundToNearestInt((double)(px + 128 - x1) * (double)this.edgeStepB - (double)(py + 128 - y1) * (double)this.edgeStepA);
        // The gyd-mapped point minus the gyd-mapped vertex 2, crossed with the C/D edge; unlike
        // the first value this is multiplied in int arithmetic.
        this.gradientAccumulator = (Geometry.gyd(px + 128) - Geometry.gyd(x2)) * this.edgeStepD - (Geometry.gyd(py + 128) - Geometry.gyd(y2)) * this.edgeStepC;
        this.edgeStepA <<= 8;
        this.edgeStepB <<= 8;
        // C and D are scaled by 16, not 256, so one step changes gradientAccumulator by 16 times
        // its gyd edge difference; e.g. a raw difference of 3 becomes 48 while a raw B of 256
        // becomes 65536.
        this.edgeStepC <<= 4;
        this.edgeStepD <<= 4;
    }

    public QuadSampler(int x0, int y0, int x1, int y1, int x2, int y2, int px, int py, int extra)
    {
        this.edgeStepA = x1 - x0;
        this.edgeStepB = y1 - y0;
        // Same as the first constructor except the second edge runs from vertex 1 to vertex 2
        // rather than from vertex 0.
        this.edgeStepC = Geometry.gyd(x2) - Geometry.gyd(x1);
        this.edgeStepD = Geometry.gyd(y2) - Geometry.gyd(y1);
        this.sampleAccumulator = ArrayOps.RoundToNearestInt((double)(px + 128 - x1) * (double)this.edgeStepB - (double)(py + 128 - y1) * (double)this.edgeStepA);
        this.gradientAccumulator = (Geometry.gyd(px + 128) - Geometry.gyd(x2)) * this.edgeStepD - (Geometry.gyd(py + 128) - Geometry.gyd(y2)) * this.edgeStepC;
        this.edgeStepA <<= 8;
        this.edgeStepB <<= 8;
        this.edgeStepC <<= 4;
        this.edgeStepD <<= 4;
    }

    /// <summary>
    /// Adds the B/D pair, the change for +256 in x at each accumulator's own scale.
    /// </summary>
    public void AddForwardSteps()
    {
        this.sampleAccumulator += this.edgeStepB;
        this.gradientAccumulator += this.edgeStepD;
    }

    public void SubtractForwardSteps()
    {
        this.sampleAccumulator -= this.edgeStepB;
        this.gradientAccumulator -= this.edgeStepD;
    }

    public void SubtractEdgeSteps()
    {
        this.sampleAccumulator -= this.edgeStepA;
        this.gradientAccumulator -= this.edgeStepC;
    }

    public void AddEdgeSteps()
    {
        this.sampleAccumulator += this.edgeStepA;
        this.gradientAccumulator += this.edgeStepC;
    }

    /// <summary>
    /// Adds the B/D pair, then subtracts the A/C pair when direction is positive or adds it when
    /// negative; with direction 0 only the B/D step happens, the same effect as
    /// LineEdgeWalker.SeekRight.
    /// </summary>
    public void StepHorizontal(int direction)
    {
        this.sampleAccumulator += this.edgeStepB;
        this.gradientAccumulator += this.edgeStepD;
        if (direction > 0)
        {
            this.sampleAccumulator -= this.edgeStepA;
            this.gradientAccumulator -= this.edgeStepC;
        }
        else
        {
            if (direction < 0)
            {
                this.sampleAccumulator += this.edgeStepA;
                this.gradientAccumulator += this.edgeStepC;
            }
        }
    }

    /// <summary>
    /// Like StepHorizontal but the B/D pair is subtracted first, matching SeekLeft.
    /// </summary>
    public void StepVertical(int direction)
    {
        this.sampleAccumulator -= this.edgeStepB;
        this.gradientAccumulator -= this.edgeStepD;
        if (direction > 0)
        {
            this.sampleAccumulator -= this.edgeStepA;
            this.gradientAccumulator -= this.edgeStepC;
        }
        else
        {
            if (direction < 0)
            {
                this.sampleAccumulator += this.edgeStepA;
                this.gradientAccumulator += this.edgeStepC;
            }
        }
    }

    /// <summary>
    /// The primary move subtracts the A/C pair and the B/D pair follows the sign of direction,
    /// matching SeekUp; StepAntiDiagonal adds A/C instead, matching SeekDown.
    /// </summary>
    public void StepDiagonal(int direction)
    {
        this.sampleAccumulator -= this.edgeStepA;
        this.gradientAccumulator -= this.edgeStepC;
        if (direction > 0)
        {
            this.sampleAccumulator += this.edgeStepB;
            this.gradientAccumulator += this.edgeStepD;
        }
        else
        {
            if (direction < 0)
            {
                this.sampleAccumulator -= this.edgeStepB;
                this.gradientAccumulator -= this.edgeStepD;
            }
        }
    }

    public void StepAntiDiagonal(int direction)
    {
        this.sampleAccumulator += this.edgeStepA;
        this.gradientAccumulator += this.edgeStepC;
        if (direction > 0)
        {
            this.sampleAccumulator += this.edgeStepB;
            this.gradientAccumulator += this.edgeStepD;
        }
        else
        {
            if (direction < 0)
            {
                this.sampleAccumulator -= this.edgeStepB;
                this.gradientAccumulator -= this.edgeStepD;
            }
        }
    }

    public int GetSampleAccumulator()
    {
        return this.sampleAccumulator;
    }

    public int GetGradientAccumulator()
    {
        return this.gradientAccumulator;
    }

    /// <summary>
    /// Returns the same field as GetGradientAccumulator, just as the Alias getters return C and D.
    /// </summary>
    public int GetGradientAccumulatorCopy()
    {
        return this.gradientAccumulator;
    }

    public int GetEdgeStepA()
    {
        return this.edgeStepA;
    }

    public int GetEdgeStepB()
    {
        return this.edgeStepB;
    }

    public int GetEdgeStepC()
    {
        return this.edgeStepC;
    }

    public int GetEdgeStepD()
    {
        return this.edgeStepD;
    }

    public int GetEdgeStepCAlias()
    {
        return this.edgeStepC;
    }

    public int GetEdgeStepDAlias()
    {
        return this.edgeStepD;
    }
}
