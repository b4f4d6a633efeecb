/// <summary>
/// Traces the outline of an ellipse incrementally, one step at a time.
/// </summary>
internal class CircleTracer
{
    private int radiusXSquared;
    private int radiusYSquared;
    private int twoRadiusXSquared;
    private int twoRadiusYSquared;
    private int stepX;
    private int stepY;
    private int xTerm;
    private int yTerm;
    private int error;

    /// <summary>
    /// Initializes the tracer.
    /// </summary>
    /// <param name="radiusX">Horizontal radius.</param>
    /// <param name="radiusY">Vertical radius.</param>
    public CircleTracer(int radiusX, int radiusY)
    {
        // The squared radii are held in int, so large radii can overflow them.
        this.radiusXSquared = radiusX * radiusX;
        this.radiusYSquared = radiusY * radiusY;
        this.twoRadiusXSquared = this.radiusXSquared << 1;
        this.twoRadiusYSquared = this.radiusYSquared << 1;
        this.stepX = 0;
        this.stepY = 0;
        this.xTerm = 0;
        // The y term starts at -radiusY * 2 * radiusX², so it begins negative and rises toward
        // zero as y steps are taken.
        this.yTerm = -radiusY * this.twoRadiusXSquared;
        this.error = 0;
    }

    /// <summary>
    /// Gets the horizontal step of the last advance.
    /// </summary>
    /// <returns>Horizontal step.</returns>
    public int GetStepX()
    {
        return this.stepX;
    }

    /// <summary>
    /// Gets the vertical step of the last advance.
    /// </summary>
    /// <returns>Vertical step.</returns>
    public int GetStepY()
    {
        return this.stepY;
    }

    /// <summary>
    /// Does calc for one step, setting the horizontal and vertical steps.
    /// </summary>
    public void Advance()
    {
        // Each candidate error is the running error plus the change from a step in x, in y, or in
        // both. The step whose absolute error is smallest is taken.
        int errorX = this.error + this.xTerm + this.radiusYSquared;
        int distX = errorX;
        if (distX < 0)
        {
            distX = -distX;
        }

        int errorY = this.error + this.yTerm + this.radiusXSquared;
        int distY = errorY;
        if (distY < 0)
        {
            distY = -distY;
        }

        int errorXY = this.error + this.xTerm + this.radiusYSquared + this.yTerm + this.radiusXSquared;
        int distXY = errorXY;
        if (distXY < 0)
        {
            distXY = -distXY;
        }

        // On a tie between x and y, the x step wins. The diagonal step is taken only when it is
        // strictly smaller than both.
        int best = distX;
        bool horizontal = true;
        if (best > distY)
        {
            best = distY;
            horizontal = false;
        }

        // Both steps are cleared first, so each call reports only the move chosen in this call.
        this.stepX = this.stepY = 0;

        if (best > distXY)
        {
            this.xTerm += this.twoRadiusYSquared;
            this.yTerm += this.twoRadiusXSquared;
            this.error = errorXY;
            this.stepX = 1;
            this.stepY = 1;
            return;
        }

        if (horizontal)
        {
            this.xTerm += this.twoRadiusYSquared;
            this.error = errorX;
            this.stepX = 1;
            return;
        }

        this.yTerm += this.twoRadiusXSquared;
        this.error = errorY;
        this.stepY = 1;
    }
}
