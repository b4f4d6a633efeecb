/*
 * Extension methods treat a rectangular double[,] as a matrix with dimension 0 as rows and
 * dimension 1 as columns, and they offer transpose, product, identity and single row or column
 * enumeration. The other methods size their loops and results through GetRowCount and
 * GetColumnCount. Multiply checks that the inner dimensions agree before it allocates its result.
 * MakeIdentity overwrites an existing square matrix in place, while CreateIdentity allocates a new
 * one of any size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using SciChart.Data.Model;

/// <summary>
/// Basic matrix maths for use with regression
/// </summary>
static class MatrixExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetRowCount(this double[,] matrix)
    {
        return matrix.GetLength(0);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetColumnCount(this double[,] matrix)
    {
        return matrix.GetLength(1);
    }

    public static double[,] Transpose(this double[,] source)
    {
        // The result swaps the dimensions, so a 3x2 source gives a 2x3 matrix in which matrix[j,
        // i] = source[i, j].
        double[,] matrix = new double[source.GetColumnCount(), source.GetRowCount()];

        for (int i = 0, upper = source.GetRowCount(); i < upper; i++)
        {
            for (int j = 0, upper1 = source.GetColumnCount(); j < upper1; j++)
            {
                matrix[j, i] = source[i, j];
            }
        }

        return matrix;
    }

    public static double[,] Multiply(this double[,] left, double[,] right)
    {
        var l_m = left.GetColumnCount();
        var r_m = right.GetRowCount();
        // The left column count must equal the right row count; for example, 2x3 times 3x4 passes
        // and gives a 2x4 result.
        if (l_m != r_m)
            throw new ArgumentException(
            StringResources.GetString(62005)
            );

        var matrix = new double[left.GetRowCount(), right.GetColumnCount()];
        for (int i = 0, upper = left.GetRowCount(); i < upper; i++)
        {
            for (int j = 0, upper1 = right.GetColumnCount(); j < upper1; j++)
            {
                for (var k = 0; k < left.GetColumnCount(); k++)
                {
                    // Each new entry starts at zero, so += sums the dot product of row i of left
                    // and column j of right, with three terms per entry in the 2x3 by 3x4 case.
                    matrix[i, j] += left[i, k] * right[k, j];
                }
            }
        }

        return matrix;
    }

    public static void MakeIdentity(this double[,] matrix)
    {
        if (matrix.GetRowCount() != matrix.GetColumnCount())
        {
            throw new ArgumentException(
            StringResources.GetString(62017)
            );
        }

        // Clearing first removes any old off-diagonal values, since the loop below only writes the
        // diagonal.
        Array.Clear(matrix, 0, matrix.Length);

        for (var i = 0; i < matrix.GetRowCount(); i++)
        {
            matrix[i, i] = 1;
        }
    }

    public static IEnumerable<double> GetColumn(this double[,] matrix, int column)
    {
        // Because this method is an iterator, this check runs only when enumeration starts, not at
        // the call.
        if (column < 0 || column >= matrix.GetColumnCount())
        {
            throw new ArgumentException(
            StringResources.GetString(62054)
            );
        }

        for (var i = 0; i < matrix.GetRowCount(); i++)
        {
            yield return matrix[i, column];
        }
    }

    public static IEnumerable<double> GetRow(this double[,] matrix, int row)
    {
        if (row < 0 || row >= matrix.GetRowCount())
        {
            throw new ArgumentException(
            StringResources.GetString(62337)
            );
        }

        for (var c = 0; c < matrix.GetColumnCount(); c++)
        {
            yield return matrix[row, c];
        }
    }

    public static double[,] CreateIdentity(int size)
    {
        // A size of zero yields an empty 0x0 array.
        var result = new double[size, size];
        for (int i = 0; i < size; i++)
        {
            result[i, i] = 1;
        }
        return result;
    }
}
