/*
 * Factors a square matrix into a unit lower triangular part and an upper triangular part, with
 * partial pivoting. The rows of the input, reordered by the stored permutation, equal LowerMatrix
 * times UpperMatrix. The constructor does the factoring once. Solve and Invert then reuse the
 * factors: each permutes a right-hand side, runs forward substitution through L and then back
 * substitution through U. For [[1,2],[3,4]] the result is L = [[1,0],[1/3,1]], U = [[3,4],[0,2/3]]
 * and permutation [1,0].
 */
using System.Linq;

internal class LuSolver
{
    private double[,] _lowerMatrix;
    private double[,] _upperMatrix;
    /// <summary>
    /// Entry i holds the index of the input row that ended up at position i. It starts as 0..n-1
    /// and is swapped together with the rows of U.
    /// </summary>
    private readonly int[] _luPIndices;
    private readonly double[] _luPcolAux;

    public double[,] LowerMatrix
    {
        get { return _lowerMatrix; }
        private set { _lowerMatrix = value; }
    }

    public double[,] UpperMatrix
    {
        get { return _upperMatrix; }
        private set { _upperMatrix = value; }
    }

    public LuSolver(double[,] matrixToDecompose)
    {
        var numberOfRows = MatrixExtensions.GetRowCount(matrixToDecompose);
        var numberOfColumns = MatrixExtensions.GetColumnCount(matrixToDecompose);

        if (numberOfRows != numberOfColumns)
        {
            throw new System.ArgumentException(StringResources.GetString(62171));
        }

        // L starts as the identity, so its diagonal stays 1. U starts as a copy, so the caller's
        // matrix is not changed.
        LowerMatrix = MatrixExtensions.CreateIdentity(numberOfColumns);
        UpperMatrix = (double[,])matrixToDecompose.Clone();
        _luPcolAux = new double[numberOfColumns];
        _luPIndices = Enumerable.Range(0, numberOfRows).ToArray();
        double maxValue;
        var indexOfKthRowWithMaxPivot = 0;
        for (var k = 0; k < numberOfColumns - 1; k++)
        {
            maxValue = 0;
            // Picks as pivot the row at or below k with the largest absolute value in column k. In
            // the example, 3 in row 1 beats 1 in row 0.
            for (var kRow = k; kRow < numberOfRows; kRow++)
            {
                if (System.Math.Abs(UpperMatrix[kRow, k]) > maxValue)
                {
                    maxValue = System.Math.Abs(UpperMatrix[kRow, k]);
                    indexOfKthRowWithMaxPivot = kRow;
                }
            }

            Swap(ref _luPIndices[k], ref _luPIndices[indexOfKthRowWithMaxPivot]);
            for (var column = 0; column < k; column++)
            {
                // Only the multipliers already computed in columns before k move with the row
                // swap. The diagonal and later columns of L stay where they are.
                Swap(ref LowerMatrix[k, column], ref LowerMatrix[indexOfKthRowWithMaxPivot, column]);
            }

            Gauss(UpperMatrix, k, indexOfKthRowWithMaxPivot);
            for (var nextRow = k + 1; nextRow < numberOfRows; nextRow++)
            {
                // This is the multiplier that clears column k from this row. In the example it is
                // 1/3, which turns row [1,2] into [0, 2/3].
                LowerMatrix[nextRow, k] = UpperMatrix[nextRow, k] / UpperMatrix[k, k];
                for (var nextColumn = k; nextColumn < numberOfColumns; nextColumn++)
                {
                    UpperMatrix[nextRow, nextColumn] = UpperMatrix[nextRow, nextColumn] - LowerMatrix[nextRow, k] * UpperMatrix[k, nextColumn];
                }
            }
        }
    }

    /// <summary>
    /// Solves A·X = B one column at a time, with B given as originalData. Passing the identity
    /// yields the inverse of the factored matrix.
    /// </summary>
    public double[,] Invert(double[,] originalData)
    {
        if (MatrixExtensions.GetRowCount(originalData) != MatrixExtensions.GetRowCount(LowerMatrix))
        {
            throw new System.ArgumentException(StringResources.GetString(62198));
        }
        var result = new double[MatrixExtensions.GetRowCount(originalData), MatrixExtensions.GetColumnCount(originalData)];
        var columnToObtainSolution = new double[MatrixExtensions.GetRowCount(originalData)];
        for (var columnNumber = 0; columnNumber < MatrixExtensions.GetColumnCount(originalData); columnNumber++)
        {
            for (var i = 0; i < MatrixExtensions.GetRowCount(originalData); i++)
            {
                columnToObtainSolution[i] = originalData[_luPIndices[i], columnNumber];
            }
            var columnBeforeU = SolveLy(LowerMatrix, columnToObtainSolution);
            var singleColumnSolution = SolveUx(UpperMatrix, columnBeforeU);
            for (var i = 0; i < singleColumnSolution.Length; i++)
            {
                result[i, columnNumber] = singleColumnSolution[i];
            }
        }
        return result;
    }

    /// <summary>
    /// Solves Lu*x=y. Where matrixToSolve for method is LU of original A
    /// </summary>
    /// <param name="y">constrain values. Should have the length as H dimension of Lu matrix</param>
    /// <returns>solution of L*U*x=y. OR A*x=y. lenth == h deminsion of Lu</returns>
    public double[] Solve(double[] y)
    {
        var height = MatrixExtensions.GetRowCount(UpperMatrix);
        if (height != y.Length)
        {
            throw new System.ArgumentException(StringResources.GetString(61954));
        }
        var permutedY = new double[y.Length];
        for (var i = 0; i < y.Length; ++i)
        {
            // Applies the pivot permutation to y. In the example, y = [5,11] becomes [11,5],
            // forward substitution gives [11, 4/3], and back substitution gives x = [1,2].
            permutedY[i] = y[_luPIndices[i]];
        }
        var intermediateSolution = SolveLy(LowerMatrix, permutedY);
        return SolveUx(UpperMatrix, intermediateSolution);
    }

    //y is a vector
    private double[] SolveLy(double[,] matrixToSolve, double[] y)
    {
        // Forward substitution from the top row down. L has a unit diagonal, so the final division
        // leaves each value unchanged.
        var size = MatrixExtensions.GetRowCount(LowerMatrix);
        var result = new double[size];
        for (var widthIndex = 0; widthIndex < size; widthIndex++)
        {
            result[widthIndex] = y[widthIndex];
            for (var heightIndex = 0; heightIndex < widthIndex; heightIndex++)
            {
                result[widthIndex] -= matrixToSolve[widthIndex, heightIndex] * result[heightIndex];
            }
            result[widthIndex] /= matrixToSolve[widthIndex, widthIndex];
        }
        return result;
    }

    //y is a vector
    private double[] SolveUx(double[,] matrixToSolve, double[] y)
    {
        // Back substitution from the last row upward. Each row subtracts the already solved values
        // to its right and then divides by U's diagonal entry. A zero diagonal entry yields
        // infinity or NaN, not an exception.
        var size = MatrixExtensions.GetRowCount(LowerMatrix);
        var result = new double[size];
        for (var heightIndex = size - 1; heightIndex > -1; heightIndex--)
        {
            result[heightIndex] = y[heightIndex];
            for (var widthIndex = size - 1; widthIndex > heightIndex; widthIndex--)
            {
                result[heightIndex] -= matrixToSolve[heightIndex, widthIndex] * result[widthIndex];
            }
            result[heightIndex] /= matrixToSolve[heightIndex, heightIndex];
        }
        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private void Gauss(double[,] matrix, int fromRow, int toRow)
    {
        // Swaps rows fromRow and toRow of the row-major array through the scratch buffer.
        // Buffer.BlockCopy offsets are in bytes, so row r starts at r times the byte size of one
        // row.
        var bufferSize = sizeof(double) * MatrixExtensions.GetColumnCount(matrix);
        System.Buffer.BlockCopy(matrix, toRow * bufferSize, _luPcolAux, 0, bufferSize);
        System.Buffer.BlockCopy(matrix, fromRow * bufferSize, matrix, toRow * bufferSize, bufferSize);
        System.Buffer.BlockCopy(_luPcolAux, 0, matrix, fromRow * bufferSize, bufferSize);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private void Swap<T>(ref T t1, ref T t2)
    {
        var helper = t1;
        t1 = t2;
        t2 = helper;
    }
}
