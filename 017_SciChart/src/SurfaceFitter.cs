/// <summary>
/// Fits a bilinear map from four source points to four target points and then applies it to single
/// points or steps it across a row. Fit builds one linear system row per point, hands it to
/// SurfaceSolver.Solve, and records the solver's success flag. TransformPoint and Linearize both
/// read the shared alphaBeta coefficients, so they reflect whichever fit ran last, and IsFitted
/// reports whether that fit succeeded.
/// </summary>
internal sealed class SurfaceFitter : ElementList
{
    #region Fields

    private bool isReady = false;
    /// <summary>
    /// Column 0 holds the coefficients for the x output and column 1 those for the y output; rows
    /// are constant, x*y, x and y, in the order TransformPoint reads them.
    /// </summary>
    private double[,] alphaBeta = new double[4, 2];

    #endregion


    #region Constructors

    public SurfaceFitter()
    {
        isReady = false;
    }

    public SurfaceFitter(double[] x, double[] y)
    {
        Fit(x, y);
    }

    public SurfaceFitter(double l, double a, double b, double c, double[] f)
    {
        FitFromQuad(l, a, b, c, f);
    }

    public SurfaceFitter(double[] q, double l, double a, double b, double c)
    {
        FitFromPairs(q, l, a, b, c);
    }

    #endregion


    #region Public Methods

    public void Fit(double[] x, double[] y)
    {
        double[,] g = new double[4, 2];
        // Both arrays need at least eight entries, read as four (x, y) pairs; fewer throw
        // IndexOutOfRangeException.
        uint i = 0, j;
        double[,] transpose = new double[4, 4];
        // Build matrices
        while (true)
        {
            if (i < 4)
            {
                // Row i uses point (x[2i], x[2i+1]); for example, point (2,1) gives the row [1, 2,
                // 2, 1].
                j = i * 2;

                transpose[i, 0] = 1;
                transpose[i, 1] = x[j] * x[j + 1];
                transpose[i, 2] = x[j];
                transpose[i, 3] = x[j + 1];
                g[i, 0] = y[j];
                g[i, 1] = y[j + 1];
                ++i;
                continue;
            }

            break;
        }

        // Solve the system
        isReady = SurfaceSolver.Solve(transpose, g, alphaBeta);
    }

    public void FitFromQuad(double x1, double y1, double x2, double y2,
      double[] xy)
    {
        // The corners of the axis-aligned rectangle in order (x1,y1), (x2,y1), (x2,y2), (x1,y2),
        // to pair with the four points in xy.
        double[] coefficients =
        {
            x1, y1, x2, y1,
            x2, y2, x1, y2
        };

        Fit(coefficients, xy);
    }

    public void FitFromPairs(double[] xyTarget, double x1, double y1, double x2, double y2)
    {
        double[] coefficients =
        {
            x1, y1, x2, y1,
            x2, y2, x1, y2
        };

        // The arguments are swapped relative to FitFromQuad, so this fits the map from the given
        // points onto the rectangle.
        Fit(xyTarget, coefficients);
    }

    public bool IsFitted() { return isReady; }

    /// <summary>
    /// Runs whether or not the fit succeeded.
    /// </summary>
    public void TransformPoint(ref double x, ref double y)
    {
        double x1 = x;
        double y1 = y;
        double xy = x1 * y1;

        x = alphaBeta[0, 0] + alphaBeta[1, 0] * xy +
            alphaBeta[2, 0] * x1 + alphaBeta[3, 0] * y1;
        y = alphaBeta[0, 1] + alphaBeta[1, 1] * xy +
            alphaBeta[2, 1] * x1 + alphaBeta[3, 1] * y1;
    }

    public Linearization Linearize(double x, double y, double z)
    {
        return new Linearization(x, y, z, alphaBeta);
    }

    #endregion


    #region Internal classes

    internal sealed class Linearization
    {
        #region Fields 

        private double stepX;
        private double stepY;
        public double OutputX;
        public double OutputY;

        #endregion

        #region Constructors
        public Linearization() { }

        public Linearization(double x, double y, double z, double[,] alphaBeta)
        {
            // Each step is the x-derivative of the output at row y, scaled by z, so one ++ matches
            // moving x forward by z.
            stepX = alphaBeta[1, 0] * z * y + alphaBeta[2, 0] * z;
            stepY = alphaBeta[1, 1] * z * y + alphaBeta[2, 1] * z;
            OutputX = alphaBeta[0, 0]
                + alphaBeta[1, 0] * x * y
                + alphaBeta[2, 0] * x
                + alphaBeta[3, 0] * y;
            OutputY = alphaBeta[0, 1]
                + alphaBeta[1, 1] * x * y
                + alphaBeta[2, 1] * x
                + alphaBeta[3, 1] * y;
        }
        #endregion

        #region Operators

        /// <summary>
        /// This changes the given instance in place, because _ refers to the same object as a.
        /// </summary>
        public static Linearization operator ++(Linearization a)
        {
            Linearization _ = a;

            _.OutputX = a.OutputX + a.stepX;
            a.OutputY += a.stepY;

            return a;
        }

        #endregion
    }

    #endregion
}
