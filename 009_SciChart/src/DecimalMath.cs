/*
 * Implements IMath<decimal> with ordinary decimal operators, which throw OverflowException instead
 * of wrapping. MinValue and MaxValue are built from an all-ones 96-bit magnitude at scale 0, which
 * gives the same values as decimal.MinValue and decimal.MaxValue.
 */
using System;
using SciChart.Data.Numerics.GenericMath;

internal sealed class DecimalMath : IMath<decimal>
{
	public decimal MinValue => new decimal(-1, -1, -1, isNegative: true, 0);

	public decimal MaxValue => new decimal(-1, -1, -1, isNegative: false, 0);

	public decimal ZeroValue => decimal.Zero;

	public decimal Max(decimal a, decimal b)
	{
		if ((a > b) ? true : false)
		{
			return a;
		}
		return b;
	}

	public decimal Min(decimal a, decimal b)
	{
		if ((a < b) ? true : false)
		{
			return a;
		}
		return b;
	}

	public decimal MinGreaterThan(decimal floor, decimal a, decimal b)
	{
		decimal min = Min(a, b);
		decimal max = Max(a, b);
		if (min.CompareTo(floor) <= 0)
		{
			return max;
		}
		return min;
	}

	public bool IsNaN(decimal value)
	{
		return false;
	}

	public decimal Subtract(decimal a, decimal b)
	{
		return a - b;
	}

	public decimal Abs(decimal a)
	{
		return Math.Abs(a);
	}

	public double ToDouble(decimal value)
	{
		return (double)value;
	}

	public decimal Mult(decimal lhs, decimal rhs)
	{
		return lhs * rhs;
	}

	public decimal Mult(decimal lhs, double rhs)
	{
		// The cast throws OverflowException when rhs is NaN, infinite, or larger in magnitude than
		// decimal can hold.
		return lhs * (decimal)rhs;
	}

	public decimal Div(decimal lhs, decimal rhs)
	{
		// A zero divisor throws DivideByZeroException.
		return lhs / rhs;
	}

	public decimal Add(decimal lhs, decimal rhs)
	{
		return lhs + rhs;
	}

	public decimal Inc(ref decimal value)
	{
		return ++value;
	}

	public decimal Dec(ref decimal value)
	{
		return --value;
	}

	public decimal FromDouble(double dValue)
	{
		return (decimal)dValue;
	}
}
