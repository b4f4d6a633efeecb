using SciChart.Data.Numerics.GenericMath;

// IMath implementations of the element types that have no math class of their own among the
// first files (ByteMath, DecimalMath, DateTimeMath, UnsignedIntMath and UnsignedLongMath have).

internal sealed class SByteMath : IMath<sbyte>
{
	public sbyte MinValue => sbyte.MinValue;

	public sbyte MaxValue => sbyte.MaxValue;

	public sbyte ZeroValue => 0;

	/// <summary>
	/// Returns b when a &lt;= b, so ties give b. Min likewise gives b on ties.
	/// </summary>
	public sbyte Max(sbyte a, sbyte b)
	{
		return a <= b ? b : a;
	}

	public sbyte Min(sbyte a, sbyte b)
	{
		return a >= b ? b : a;
	}

	/// <summary>
	/// Returns the smaller value unless it is at or below floor, then the larger one, which may
	/// itself be at or below floor. With floor 0: (2, 5) gives 2, (-3, 5) gives 5, and (-3, -1)
	/// gives -1.
	/// </summary>
	public sbyte MinGreaterThan(sbyte floor, sbyte a, sbyte b)
	{
		sbyte min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(sbyte value)
	{
		return false;
	}

	/// <summary>
	/// The int result is narrowed with wrap-around: (sbyte)(-100 - 100) is (sbyte)(-200), which is
	/// 56.
	/// </summary>
	public sbyte Subtract(sbyte a, sbyte b)
	{
		return (sbyte)(a - b);
	}

	/// <summary>
	/// Math.Abs throws OverflowException for sbyte.MinValue, because +128 does not fit.
	/// </summary>
	public sbyte Abs(sbyte a)
	{
		return (sbyte)(System.Math.Abs(a));
	}

	public double ToDouble(sbyte value)
	{
		return value;
	}

	public sbyte Mult(sbyte lhs, sbyte rhs)
	{
		return (sbyte)(lhs * rhs);
	}

	/// <summary>
	/// The product is computed in double and then truncated: 10 * 2.5 gives 25, and 3 * 0.5 gives
	/// 1.
	/// </summary>
	public sbyte Mult(sbyte lhs, double rhs)
	{
		return (sbyte)(lhs * rhs);
	}

	/// <summary>
	/// Integer division truncates toward zero. A zero rhs throws DivideByZeroException.
	/// </summary>
	public sbyte Div(sbyte lhs, sbyte rhs)
	{
		return (sbyte)(lhs / rhs);
	}

	public sbyte Add(sbyte lhs, sbyte rhs)
	{
		return (sbyte)(lhs + rhs);
	}

	/// <summary>
	/// Changes the caller's variable and returns the new value. 127 wraps to -128.
	/// </summary>
	public sbyte Inc(ref sbyte value)
	{
		return ++value;
	}

	public sbyte Dec(ref sbyte value)
	{
		return --value;
	}

	public sbyte FromDouble(double dValue)
	{
		return (sbyte)dValue;
	}
}

internal sealed class Int16Math : IMath<short>
{
	public short MinValue => short.MinValue;

	public short MaxValue => short.MaxValue;

	public short ZeroValue => 0;

	public short Max(short a, short b)
	{
		return a <= b ? b : a;
	}

	public short Min(short a, short b)
	{
		return a >= b ? b : a;
	}

	public short MinGreaterThan(short floor, short a, short b)
	{
		short min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(short value)
	{
		return false;
	}

	/// <summary>
	/// Narrowing wraps, as Add shows: (short)(30000 + 10000) is 40000 - 65536, which is -25536.
	/// </summary>
	public short Subtract(short a, short b)
	{
		return (short)(a - b);
	}

	public short Abs(short a)
	{
		return (short)(System.Math.Abs(a));
	}

	public double ToDouble(short value)
	{
		return value;
	}

	public short Mult(short lhs, short rhs)
	{
		return (short)(lhs * rhs);
	}

	public short Mult(short lhs, double rhs)
	{
		return (short)(lhs * rhs);
	}

	public short Div(short lhs, short rhs)
	{
		return (short)(lhs / rhs);
	}

	public short Add(short lhs, short rhs)
	{
		return (short)(lhs + rhs);
	}

	public short Inc(ref short value)
	{
		return ++value;
	}

	public short Dec(ref short value)
	{
		return --value;
	}

	public short FromDouble(double dValue)
	{
		return (short)dValue;
	}
}

internal sealed class UInt16Math : IMath<ushort>
{
	public ushort MinValue => ushort.MinValue;

	public ushort MaxValue => ushort.MaxValue;

	public ushort ZeroValue => 0;

	public ushort Max(ushort a, ushort b)
	{
		return a <= b ? b : a;
	}

	public ushort Min(ushort a, ushort b)
	{
		return a >= b ? b : a;
	}

	public ushort MinGreaterThan(ushort floor, ushort a, ushort b)
	{
		ushort min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(ushort value)
	{
		return false;
	}

	/// <summary>
	/// Wraps below zero: (ushort)(3 - 5) gives 65534.
	/// </summary>
	public ushort Subtract(ushort a, ushort b)
	{
		return (ushort)(a - b);
	}

	/// <summary>
	/// A ushort is never negative, so the value is returned unchanged.
	/// </summary>
	public ushort Abs(ushort a)
	{
		return a;
	}

	public double ToDouble(ushort value)
	{
		return value;
	}

	public ushort Mult(ushort lhs, ushort rhs)
	{
		return (ushort)(lhs * rhs);
	}

	public ushort Mult(ushort lhs, double rhs)
	{
		return (ushort)(lhs * rhs);
	}

	public ushort Div(ushort lhs, ushort rhs)
	{
		return (ushort)(lhs / rhs);
	}

	public ushort Add(ushort lhs, ushort rhs)
	{
		return (ushort)(lhs + rhs);
	}

	public ushort Inc(ref ushort value)
	{
		return ++value;
	}

	/// <summary>
	/// Decrementing 0 wraps to 65535.
	/// </summary>
	public ushort Dec(ref ushort value)
	{
		return --value;
	}

	public ushort FromDouble(double dValue)
	{
		return (ushort)dValue;
	}
}

internal sealed class Int32Math : IMath<int>
{
	public int MinValue => int.MinValue;

	public int MaxValue => int.MaxValue;

	public int ZeroValue => 0;

	public int Max(int a, int b)
	{
		return a <= b ? b : a;
	}

	public int Min(int a, int b)
	{
		return a >= b ? b : a;
	}

	public int MinGreaterThan(int floor, int a, int b)
	{
		int min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(int value)
	{
		return false;
	}

	/// <summary>
	/// Computed in int itself, so overflow wraps at 32 bits instead of being narrowed.
	/// </summary>
	public int Subtract(int a, int b)
	{
		return a - b;
	}

	public int Abs(int a)
	{
		return System.Math.Abs(a);
	}

	public double ToDouble(int value)
	{
		return value;
	}

	public int Mult(int lhs, int rhs)
	{
		return lhs * rhs;
	}

	/// <summary>
	/// Computed in double, then truncated toward zero: (int)(7 * 0.5) gives 3.
	/// </summary>
	public int Mult(int lhs, double rhs)
	{
		return (int)(lhs * rhs);
	}

	/// <summary>
	/// Truncates toward zero: -7 / 2 gives -3. A zero rhs throws DivideByZeroException.
	/// </summary>
	public int Div(int lhs, int rhs)
	{
		return lhs / rhs;
	}

	public int Add(int lhs, int rhs)
	{
		return lhs + rhs;
	}

	public int Inc(ref int value)
	{
		return ++value;
	}

	public int Dec(ref int value)
	{
		return --value;
	}

	public int FromDouble(double dValue)
	{
		return (int)dValue;
	}
}

internal sealed class Int64Math : IMath<long>
{
	public long MinValue => long.MinValue;

	public long MaxValue => long.MaxValue;

	public long ZeroValue => 0;

	public long Max(long a, long b)
	{
		return a <= b ? b : a;
	}

	public long Min(long a, long b)
	{
		return a >= b ? b : a;
	}

	public long MinGreaterThan(long floor, long a, long b)
	{
		long min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(long value)
	{
		return false;
	}

	public long Subtract(long a, long b)
	{
		return a - b;
	}

	/// <summary>
	/// Math.Abs throws OverflowException for long.MinValue.
	/// </summary>
	public long Abs(long a)
	{
		return System.Math.Abs(a);
	}

	public double ToDouble(long value)
	{
		return value;
	}

	public long Mult(long lhs, long rhs)
	{
		return lhs * rhs;
	}

	public long Mult(long lhs, double rhs)
	{
		return (long)(lhs * rhs);
	}

	public long Div(long lhs, long rhs)
	{
		return lhs / rhs;
	}

	public long Add(long lhs, long rhs)
	{
		return lhs + rhs;
	}

	public long Inc(ref long value)
	{
		return ++value;
	}

	public long Dec(ref long value)
	{
		return --value;
	}

	public long FromDouble(double dValue)
	{
		return (long)dValue;
	}
}

internal sealed class SingleMath : IMath<float>
{
	public float MinValue => float.MinValue;

	public float MaxValue => float.MaxValue;

	public float ZeroValue => 0;

	/// <summary>
	/// When either argument is NaN the comparison is false, so a is returned: Max(NaN, 1) gives NaN
	/// but Max(1, NaN) gives 1.
	/// </summary>
	public float Max(float a, float b)
	{
		return a <= b ? b : a;
	}

	public float Min(float a, float b)
	{
		return a >= b ? b : a;
	}

	/// <summary>
	/// float.CompareTo ranks NaN below every number. For example, with floor 0, a = 1 and b = NaN:
	/// Min gives NaN, NaN.CompareTo(0) is -1, so Max(1, NaN) returns 1.
	/// </summary>
	public float MinGreaterThan(float floor, float a, float b)
	{
		float min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(float value)
	{
		return float.IsNaN(value);
	}

	public float Subtract(float a, float b)
	{
		return a - b;
	}

	public float Abs(float a)
	{
		return System.Math.Abs(a);
	}

	public double ToDouble(float value)
	{
		return value;
	}

	public float Mult(float lhs, float rhs)
	{
		return lhs * rhs;
	}

	/// <summary>
	/// The product is formed in double and then rounded to float.
	/// </summary>
	public float Mult(float lhs, double rhs)
	{
		return (float)(lhs * rhs);
	}

	/// <summary>
	/// Dividing by zero gives infinity, or NaN for 0/0, and does not throw.
	/// </summary>
	public float Div(float lhs, float rhs)
	{
		return lhs / rhs;
	}

	public float Add(float lhs, float rhs)
	{
		return lhs + rhs;
	}

	public float Inc(ref float value)
	{
		return ++value;
	}

	public float Dec(ref float value)
	{
		return --value;
	}

	public float FromDouble(double dValue)
	{
		return (float)dValue;
	}
}

internal sealed class DoubleMath : IMath<double>
{
	public double MinValue => double.MinValue;

	public double MaxValue => double.MaxValue;

	public double ZeroValue => 0;

	public double Max(double a, double b)
	{
		return a <= b ? b : a;
	}

	public double Min(double a, double b)
	{
		return a >= b ? b : a;
	}

	public double MinGreaterThan(double floor, double a, double b)
	{
		double min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(double value)
	{
		return double.IsNaN(value);
	}

	public double Subtract(double a, double b)
	{
		return a - b;
	}

	public double Abs(double a)
	{
		return System.Math.Abs(a);
	}

	public double ToDouble(double value)
	{
		return value;
	}

	public double Mult(double lhs, double rhs)
	{
		return lhs * rhs;
	}

	public double Div(double lhs, double rhs)
	{
		return lhs / rhs;
	}

	public double Add(double lhs, double rhs)
	{
		return lhs + rhs;
	}

	public double Inc(ref double value)
	{
		return ++value;
	}

	public double Dec(ref double value)
	{
		return --value;
	}

	public double FromDouble(double dValue)
	{
		return dValue;
	}
}

internal sealed class TimeSpanMath : IMath<System.TimeSpan>
{
	public System.TimeSpan MinValue => System.TimeSpan.MinValue;

	public System.TimeSpan MaxValue => System.TimeSpan.MaxValue;

	public System.TimeSpan ZeroValue => System.TimeSpan.Zero;

	public System.TimeSpan Max(System.TimeSpan a, System.TimeSpan b)
	{
		return a <= b ? b : a;
	}

	public System.TimeSpan Min(System.TimeSpan a, System.TimeSpan b)
	{
		return a >= b ? b : a;
	}

	public System.TimeSpan MinGreaterThan(System.TimeSpan floor, System.TimeSpan a, System.TimeSpan b)
	{
		System.TimeSpan min = Min(a, b);
		return min.CompareTo(floor) <= 0 ? Max(a, b) : min;
	}

	public bool IsNaN(System.TimeSpan value)
	{
		return false;
	}

	/// <summary>
	/// TimeSpan subtraction and addition throw OverflowException when the result leaves the
	/// TimeSpan range.
	/// </summary>
	public System.TimeSpan Subtract(System.TimeSpan a, System.TimeSpan b)
	{
		return a - b;
	}

	/// <summary>
	/// Duration throws OverflowException for TimeSpan.MinValue.
	/// </summary>
	public System.TimeSpan Abs(System.TimeSpan a)
	{
		return a.Duration();
	}

	/// <summary>
	/// Expressed in ticks of 100 nanoseconds, so one second becomes 10,000,000.
	/// </summary>
	public double ToDouble(System.TimeSpan value)
	{
		return value.Ticks;
	}

	/// <summary>
	/// Multiplies the raw tick counts: 2 ticks times 3 ticks gives 6 ticks. The long product wraps
	/// on overflow.
	/// </summary>
	public System.TimeSpan Mult(System.TimeSpan lhs, System.TimeSpan rhs)
	{
		return new System.TimeSpan(lhs.Ticks * rhs.Ticks);
	}

	public System.TimeSpan Mult(System.TimeSpan lhs, double rhs)
	{
		return new System.TimeSpan((long)(lhs.Ticks * rhs));
	}

	/// <summary>
	/// The quotient of the tick counts is truncated, and a zero-tick divisor throws
	/// DivideByZeroException.
	/// </summary>
	public System.TimeSpan Div(System.TimeSpan lhs, System.TimeSpan rhs)
	{
		return new System.TimeSpan(lhs.Ticks / rhs.Ticks);
	}

	public System.TimeSpan Add(System.TimeSpan lhs, System.TimeSpan rhs)
	{
		return lhs + rhs;
	}

	/// <summary>
	/// One step is a single tick. TimeSpan is a value, so a new one is written back through the
	/// ref.
	/// </summary>
	public System.TimeSpan Inc(ref System.TimeSpan value)
	{
		value = new System.TimeSpan(value.Ticks + 1);
		return value;
	}

	public System.TimeSpan Dec(ref System.TimeSpan value)
	{
		value = new System.TimeSpan(value.Ticks - 1);
		return value;
	}

	public System.TimeSpan FromDouble(double dValue)
	{
		// The double is read as a tick count and truncated toward zero.
		return new System.TimeSpan((long)dValue);
	}
}
