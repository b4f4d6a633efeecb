/*
 * Implements IMath<DateTime> by doing all arithmetic on the Ticks count and rebuilding a DateTime
 * through FromTicks, which clamps out-of-range tick counts to MinValue or MaxValue. Differences
 * and products are therefore returned as DateTime values, and MinValue (tick 0) serves as the
 * zero.
 */
using SciChart.Data.Numerics.GenericMath;

internal sealed class DateTimeMath : IMath<global::System.DateTime>
{
	public global::System.DateTime MinValue => global::System.DateTime.MinValue;

	public global::System.DateTime MaxValue => global::System.DateTime.MaxValue;

	public global::System.DateTime ZeroValue => global::System.DateTime.MinValue;

	public global::System.DateTime Max(global::System.DateTime a, global::System.DateTime b)
	{
		if (a.Ticks <= b.Ticks)
		{
			return b;
		}
		return a;
	}

	public global::System.DateTime Min(global::System.DateTime a, global::System.DateTime b)
	{
		if (a.Ticks >= b.Ticks)
		{
			return b;
		}
		return a;
	}

	public global::System.DateTime MinGreaterThan(global::System.DateTime floor, global::System.DateTime a, global::System.DateTime b)
	{
		global::System.DateTime min = Min(a, b);
		global::System.DateTime max = Max(a, b);
		if (min.CompareTo(floor) <= 0)
		{
			return max;
		}
		return min;
	}

	public bool IsNaN(global::System.DateTime value)
	{
		return false;
	}

	public global::System.DateTime Subtract(global::System.DateTime a, global::System.DateTime b)
	{
		// A negative difference cannot be represented: 1000 ticks minus 1500 ticks gives -500,
		// which FromTicks turns into MinValue.
		return FromTicks(a.Ticks - b.Ticks);
	}

	public global::System.DateTime Abs(global::System.DateTime a)
	{
		return a;
	}

	public double ToDouble(global::System.DateTime value)
	{
		return value.Ticks;
	}

	public global::System.DateTime Mult(global::System.DateTime lhs, global::System.DateTime rhs)
	{
		return FromTicks(lhs.Ticks * rhs.Ticks);
	}

	public global::System.DateTime Mult(global::System.DateTime lhs, double rhs)
	{
		return FromTicks((long)(lhs.Ticks * rhs));
	}

	public global::System.DateTime Div(global::System.DateTime lhs, global::System.DateTime rhs)
	{
		// Integer division of the tick counts: a zero divisor (MinValue) throws
		// DivideByZeroException, and any remainder is dropped.
		return FromTicks(lhs.Ticks / rhs.Ticks);
	}

	public global::System.DateTime Add(global::System.DateTime lhs, global::System.DateTime rhs)
	{
		return FromTicks(lhs.Ticks + rhs.Ticks);
	}

	/// <summary>
	/// Like the other versions, the ref argument moves by one tick and is returned.
	/// </summary>
	public global::System.DateTime Inc(ref global::System.DateTime value)
	{
		// At MaxValue the extra tick is clamped by FromTicks, so value stays at MaxValue.
		value = FromTicks(value.Ticks + 1);
		return value;
	}

	public global::System.DateTime Dec(ref global::System.DateTime value)
	{
		value = FromTicks(value.Ticks - 1);
		return value;
	}

	public global::System.DateTime FromDouble(double dValue)
	{
		return FromTicks((long)dValue);
	}

	/// <summary>
	/// The DateTime(long) constructor throws ArgumentOutOfRangeException outside MinValue.Ticks to
	/// MaxValue.Ticks; clamping prevents that, so -5 ticks becomes MinValue.
	/// </summary>
	private global::System.DateTime FromTicks(long ticks)
	{
		if (ticks < MinValue.Ticks || ticks > MaxValue.Ticks)
		{
			return new global::System.DateTime(ticks < MinValue.Ticks ? MinValue.Ticks : MaxValue.Ticks);
		}
		return new global::System.DateTime(ticks);
	}
}
