using MathNet.Numerics.LinearAlgebra;

/// <summary>
/// Solves the linear systems that <see cref="SurfaceFitter"/> sets up, through MathNet.Numerics.
/// </summary>
internal static class SurfaceSolver
{
    /// <summary>
    /// Solves a * x = b for every column of b. A singular a gives false and leaves x as it was.
    /// </summary>
    internal static bool Solve(double[,] a, double[,] b, double[,] x)
    {
        var lu = Matrix<double>.Build.DenseOfArray(a).LU();
        if (lu.Determinant == 0.0)
            return false;

        var solution = lu.Solve(Matrix<double>.Build.DenseOfArray(b));
        for (int row = 0; row < x.GetLength(0); row++)
        {
            for (int column = 0; column < x.GetLength(1); column++)
            {
                x[row, column] = solution[row, column];
            }
        }
        return true;
    }
}
