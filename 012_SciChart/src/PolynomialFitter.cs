using System;
using System.Linq;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Represents a polynomial regression, to fit data to a least squares algorithm
/// </summary>
/// <typeparam name="TX">Type of X values</typeparam>
/// <typeparam name="TY">Type of Y values</typeparam>
internal class PolynomialFitter<TX, TY> where TX : IComparable where TY : IComparable
{
    private static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;
    private static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
    /// <summary>
    /// Gets or sets the coefficients with least squared is the final form.
    /// Printed in the order given i.e. [yIntercept, degree1gradient, degree2gradient, ..]
    /// </summary>
    public double[] Coefficients { get; private set; }

    /// <summary>
    /// Constructs a least squares polynomial regression against the data provided. If
    /// The regression degree is 0, the line of best fit is averageY. 1 is y=mx+c, 2 is y=ax^2+bx+c, etc
    /// </summary>
    /// <param name="xValues">The input X data</param>
    /// <param name="yValues">The input Y data</param>
    /// <param name="regressionDegree">The degree of the regression i.e. 2 for ax^2+bx+c</param>
    public PolynomialFitter(TX[] xValues, TY[] yValues, int regressionDegree)
    {
        // Add 1 to model the y-intercept
        var xMatrix = new double[xValues.Count(), regressionDegree += 1];
        // Both matrices are sized from the X count before the length check below, so a longer Y
        // array is rejected there rather than overrunning yMatrix.
        var yMatrix = new double[xValues.Count(), 1];

        // X and Y must pair one to one; unequal lengths throw before any fitting.
        switch (xValues.Length == yValues.Length)
        {
            case (false):
                {
                    throw new ArgumentException(StringResources.GetString(62375));
                }
            default:
                break;
        }

        for (int i = 0; i < yValues.Count(); i++)
        {
            yMatrix[i, 0] = YMath.ToDouble(yValues[i]);
        }

        // Each row holds the powers of x up to the degree, e.g. x = 3 at degree 2 gives [1, 3, 9],
        // so column j carries the coefficient of x^j.
        for (int i = 0; i < xValues.Count(); i++)
        {
            double x = 1;

            for (int j = 0; j < regressionDegree; j++)
            {
                xMatrix[i, j] = x;
                x *= XMath.ToDouble(xValues[i]);
            }
        }

        // Builds the normal equations (X^T X) c = X^T y; the square system is degree+1 wide
        // whatever the number of points.
        double[,] transposed = xMatrix.Transpose();
        double[,] normalMatrix = transposed.Multiply(xMatrix);
        double[,] rightHandSide = transposed.Multiply(yMatrix);

        // The normal matrix can be singular when there are fewer distinct x values than
        // coefficients, so the fit depends on how LuSolver treats that case.
        var solver = new LuSolver(normalMatrix);

        // The solution is a single column, read in order as [intercept, x, x^2, ...].
        Coefficients = solver.Invert(rightHandSide).GetColumn(0).ToArray();
    }

    /// <summary>
    /// Yields the dependent parameters for the regression data
    /// </summary>
    /// <param name="xValues">The x-values</param>
    public TY[] Predict(TX[] xValues)
    {
        var result = new TY[xValues.Length];
        var coefficients = Coefficients;
        for (var j = 0; j < xValues.Length; j++)
        {
            var x = xValues[j];
            // Evaluates the sum of c_k * x^k term by term, e.g. coefficients [1, 2] at x = 3 give
            // 1 + 2*3 = 7.
            double power = 1.0;
            for (var k = 0; k < coefficients.Length; k++)
            {
                var coefficient = coefficients[k];
                // Each term is converted to TY before adding, so integer Y types round every term
                // rather than the total.
                result[j] = YMath.Add(result[j], YMath.FromDouble(coefficient * power));
                power *= XMath.ToDouble(x);
            }
        }

        return result;
    }
}
