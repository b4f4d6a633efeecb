/// <summary>
/// Holds two edge functions in the Geometry.gyd domain: u for edge (x0,y0)-(x1,y1) measured from
/// vertex 1, v for edge (x0,y0)-(x2,y2) measured from vertex 2, both at (px+128, py+128).
/// Coefficients are scaled by 16 and only an x-direction step is offered.
/// </summary>
internal struct TexelStepper
{
    private int edge1X;
    private int edge1Y;
    private int edge2X;
    private int edge2Y;
    private int u;
    private int v;

    public TexelStepper(int x0, int y0, int x1, int y1, int x2, int y2, int px, int py)
    {
        this.edge1X = (Geometry.gyd(x1) - Geometry.gyd(x0));
        this.edge1Y = Geometry.gyd(y1) - Geometry.gyd(y0);
        this.edge2X = (Geometry.gyd(x2) - Geometry.gyd(x0));
        this.edge2Y = (Geometry.gyd(y2) - Geometry.gyd(y0));
        this.u = ((Geometry.gyd(px + 128)) - (Geometry.gyd(x1))) * this.edge1Y - ((Geometry.gyd(py + 128)) - (Geometry.gyd(y1))) * this.edge1X;
        this.v = ((Geometry.gyd(px + 128)) - (Geometry.gyd(x2))) * this.edge2Y - ((Geometry.gyd(py + 128)) - (Geometry.gyd(y2))) * this.edge2X;
        this.edge1X <<= 4;
        this.edge1Y <<= 4;
        this.edge2X <<= 4;
        this.edge2Y <<= 4;
    }

    /// <summary>
    /// Adds each function's x coefficient, edge1Y and edge2Y, the same 16-scaled step QuadSampler
    /// uses for its gradient value.
    /// </summary>
    public void Advance()
    {
        this.u += this.edge1Y;
        this.v += this.edge2Y;
    }

    public int GetU()
    {
        return this.u;
    }

    public int GetV()
    {
        return this.v;
    }
}
