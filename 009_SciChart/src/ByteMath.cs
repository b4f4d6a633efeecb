/*
 * Implements IMath<byte> with plain byte arithmetic: each arithmetic operation widens to int or
 * double, computes, and casts back to byte, so in the default unchecked context results outside 0
 * to 255 wrap instead of saturating, and IsNaN always reports false.
 */
using SciChart.Data.Numerics.GenericMath;

internal sealed class ByteMath : IMath<byte>
{
	public byte MinValue => 0;

	public byte MaxValue => 255;

	public byte ZeroValue => 0;

	public byte Max(byte a, byte b)
	{
		if (a <= b)
		{
			return b;
		}
		return a;
	}

	public byte Min(byte a, byte b)
	{
		if (a >= b)
		{
			return b;
		}
		return a;
	}

	/// <summary>
	/// With floor 5: a=3, b=9 gives 9; a=7, b=9 gives 7; a=2, b=4 gives 4.
	/// </summary>
	public byte MinGreaterThan(byte floor, byte a, byte b)
	{
		byte min = Min(a, b);
		byte max = Max(a, b);
		if (min.CompareTo(floor) <= 0)
		{
			return max;
		}
		return min;
	}

	public bool IsNaN(byte value)
	{
		return false;
	}

	public byte Subtract(byte a, byte b)
	{
		// The difference is computed as an int and then truncated, so 3 - 5 = -2 becomes 254.
		return (byte)(a - b);
	}

	public byte Abs(byte a)
	{
		return a;
	}

	public double ToDouble(byte value)
	{
		return value;
	}

	public byte Mult(byte lhs, byte rhs)
	{
		return (byte)(lhs * rhs);
	}

	public byte Mult(byte lhs, double rhs)
	{
		return (byte)(lhs * rhs);
	}

	public byte Div(byte lhs, byte rhs)
	{
		return (byte)(lhs / rhs);
	}

	public byte Add(byte lhs, byte rhs)
	{
		return (byte)(lhs + rhs);
	}

	public byte Inc(ref byte value)
	{
		return ++value;
	}

	public byte Dec(ref byte value)
	{
		return --value;
	}

	public byte FromDouble(double dValue)
	{
		return (byte)dValue;
	}
}
