internal static partial class ArrayOpsRegistry
{
	/// <summary>
	/// Maps each supported element type to its operations object, stored as object because the
	/// IArrayOps&lt;T&gt; implementations share no common generic type; every lookup keys on
	/// typeof(T) and casts back to IArrayOps&lt;T&gt;, which succeeds because each entry's value
	/// implements IArrayOps of its own key type.
	/// </summary>
	private static readonly System.Collections.Generic.IDictionary<System.Type, object> OpsByType;

	/// <summary>
	/// Runs once, before the first member of the class is used, and fills the table with thirteen
	/// element types; Dictionary.Add throws on a duplicate key, so each type can be registered only
	/// once, and any type not added here (string, char, bool, or a nullable) has no entry.
	/// </summary>
	static ArrayOpsRegistry()
	{
		OpsByType = new System.Collections.Generic.Dictionary<System.Type, object>();
		OpsByType.Add(typeof(decimal), new DecimalArrayOps());
		OpsByType.Add(typeof(double), new DoubleArrayOps());
		OpsByType.Add(typeof(float), new SingleArrayOps());
		OpsByType.Add(typeof(int), new Int32ArrayOps());
		OpsByType.Add(typeof(uint), new UInt32ArrayOps());
		OpsByType.Add(typeof(long), new Int64ArrayOps());
		OpsByType.Add(typeof(ulong), new UInt64ArrayOps());
		OpsByType.Add(typeof(short), new Int16ArrayOps());
		OpsByType.Add(typeof(ushort), new UInt16ArrayOps());
		OpsByType.Add(typeof(byte), new ByteArrayOps());
		OpsByType.Add(typeof(sbyte), new SByteArrayOps());
		// DateTime and TimeSpan are registered alongside the numeric types; their operations
		// convert values to double through Ticks, so they can be compared with the same double
		// floor as the numbers.
		OpsByType.Add(typeof(System.DateTime), new DateTimeArrayOps());
		OpsByType.Add(typeof(System.TimeSpan), new TimeSpanArrayOps());
	}

	/// <summary>
	/// Lets a caller probe whether a type is supported: an unregistered T yields null instead of
	/// the KeyNotFoundException that the indexer-based helpers below raise.
	/// </summary>
	internal static IArrayOps<T> FindOps<T>()
	{
		if (!OpsByType.TryGetValue(typeof(T), out object value))
		{
			return null;
		}
		return (IArrayOps<T>)value;
	}

	/// <summary>
	/// Uses the whole array as the range. The dictionary indexer is evaluated before the arguments,
	/// so an unregistered T throws KeyNotFoundException, and only for a registered T does a null
	/// array then throw NullReferenceException from values.Length.
	/// </summary>
	internal static T Max<T>(T[] values)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).Max(values, 0, values.Length);
	}

	/// <summary>
	/// startIndex and count are passed through unchanged with no bounds check at this level, so any
	/// range validation is done by the per-type implementation.
	/// </summary>
	internal static T Max<T>(T[] values, int startIndex, int count)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).Max(values, startIndex, count);
	}

	/// <summary>
	/// Same dispatch as Max: this overload covers the whole array, from index 0 for values.Length
	/// elements.
	/// </summary>
	internal static T Min<T>(T[] values)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).Min(values, 0, values.Length);
	}

	internal static T Min<T>(T[] values, int startIndex, int count)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).Min(values, startIndex, count);
	}

	/// <summary>
	/// Returns both extremes through out parameters from one call, so the caller does not need to
	/// call Min and then Max.
	/// </summary>
	internal static void MinMax<T>(T[] values, out T min, out T max)
	{
		((IArrayOps<T>)OpsByType[typeof(T)]).MinMax(values, 0, values.Length, out min, out max);
	}

	internal static void MinMax<T>(T[] values, int startIndex, int count, out T min, out T max)
	{
		((IArrayOps<T>)OpsByType[typeof(T)]).MinMax(values, startIndex, count, out min, out max);
	}

	/// <summary>
	/// The integer, decimal, DateTime and TimeSpan entries are all dispatched here as well, so
	/// callers can ask this of any registered type without checking first whether it is floating
	/// point.
	/// </summary>
	internal static bool HasNaN<T>(T[] values)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).HasNaN(values, 0, values.Length);
	}

	internal static bool HasNaN<T>(T[] values, int startIndex, int count)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).HasNaN(values, startIndex, count);
	}

	internal static bool MinGreaterThan<T>(T[] values, double floor, out double result)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).MinGreaterThan(values, 0, values.Length, floor, out result);
	}

	internal static bool MinGreaterThan<T>(T[] values, int startIndex, int count, double floor, out double result)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).MinGreaterThan(values, startIndex, count, floor, out result);
	}

	/// <summary>
	/// Unlike Max, Min and MinMax, the whole-array overloads from here on call this class's own
	/// range overload, with T inferred from the array, so the dictionary lookup happens only once,
	/// in that overload.
	/// </summary>
	internal static bool IsSorted<T>(T[] values)
	{
		return IsSorted(values, 0, values.Length);
	}

	internal static bool IsSorted<T>(T[] values, int startIndex, int count)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).IsSorted(values, startIndex, count);
	}

	/// <summary>
	/// Whole-array form of the descending check; it has the same null and unregistered-type
	/// behaviour as the IsSorted overload above.
	/// </summary>
	internal static bool IsSortedDescending<T>(T[] values)
	{
		return IsSortedDescending(values, 0, values.Length);
	}

	internal static bool IsSortedDescending<T>(T[] values, int startIndex, int count)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).IsSortedDescending(values, startIndex, count);
	}

	/// <summary>
	/// Returns an ArrayRange value; a null array fails on values.Length here, before any lookup
	/// takes place.
	/// </summary>
	internal static ArrayRange Slice<T>(T[] values)
	{
		return Slice(values, 0, values.Length);
	}

	/// <summary>
	/// This call also goes through the registry, so an unregistered T throws KeyNotFoundException
	/// instead of returning an empty range.
	/// </summary>
	internal static ArrayRange Slice<T>(T[] values, int startIndex, int count)
	{
		return ((IArrayOps<T>)OpsByType[typeof(T)]).Slice(values, startIndex, count);
	}

	private partial class DecimalArrayOps : IArrayOps<decimal>
	{
		/// <summary>
		/// Whole-array form, passing the span 0 to values.Length to the (values, startIndex, count)
		/// overload; the other whole-array members in this class work the same way.
		/// </summary>
		public decimal Min(decimal[] values)
		{
			return Min(values, 0, values.Length);
		}

		public decimal Max(decimal[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(decimal[] values, out decimal min, out decimal max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(decimal[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(decimal[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Decimal needs an explicit cast to double; values with more significant digits than a
		/// double holds are rounded to the nearest double, for example
		/// 0.1000000000000000000000000001m becomes 0.1.
		/// </summary>
		private static double ToDouble(decimal value)
		{
			return (double)value;
		}

		public bool IsSorted(decimal[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(decimal[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(decimal[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class DoubleArrayOps : IArrayOps<double>
	{
		/// <summary>
		/// Whole-array overload; it forwards to the range overload with startIndex 0 and count
		/// values.Length.
		/// </summary>
		public double Min(double[] values)
		{
			return Min(values, 0, values.Length);
		}

		public double Max(double[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(double[] values, out double min, out double max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(double[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(double[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Identity conversion, so the double floor and result in MinGreaterThan are in the same
		/// units as the data.
		/// </summary>
		private static double ToDouble(double value)
		{
			return value;
		}
	}

	private partial class SingleArrayOps : IArrayOps<float>
	{
		/// <summary>
		/// Whole-array overload of Min; it forwards over 0 to values.Length like the other types.
		/// </summary>
		public float Min(float[] values)
		{
			return Min(values, 0, values.Length);
		}

		public float Max(float[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(float[] values, out float min, out float max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(float[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(float[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// The widening from float to double is exact, so converting a value loses no precision and
		/// NaN stays NaN.
		/// </summary>
		private static double ToDouble(float value)
		{
			return value;
		}
	}

	private partial class Int32ArrayOps : IArrayOps<int>
	{
		/// <summary>
		/// Whole-array overload; the arithmetic for int is done by the range overload it calls.
		/// </summary>
		public int Min(int[] values)
		{
			return Min(values, 0, values.Length);
		}

		public int Max(int[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(int[] values, out int min, out int max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(int[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(int[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// The implicit conversion from int to double is exact for every int value.
		/// </summary>
		private static double ToDouble(int value)
		{
			return value;
		}

		public bool IsSorted(int[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(int[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(int[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class UInt32ArrayOps : IArrayOps<uint>
	{
		public uint Min(uint[] values)
		{
			return Min(values, 0, values.Length);
		}

		public uint Max(uint[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(uint[] values, out uint min, out uint max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(uint[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(uint[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Every uint, up to 4294967295, fits exactly in a double.
		/// </summary>
		private static double ToDouble(uint value)
		{
			return value;
		}

		public bool IsSorted(uint[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(uint[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(uint[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class Int64ArrayOps : IArrayOps<long>
	{
		public long Min(long[] values)
		{
			return Min(values, 0, values.Length);
		}

		public long Max(long[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(long[] values, out long min, out long max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(long[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(long[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Exact only up to 2^53 in magnitude: above that, neighbouring longs can map to the same
		/// double, for example 9007199254740993 converts to 9007199254740992.
		/// </summary>
		private static double ToDouble(long value)
		{
			return value;
		}

		public bool IsSorted(long[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(long[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(long[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class UInt64ArrayOps : IArrayOps<ulong>
	{
		public ulong Min(ulong[] values)
		{
			return Min(values, 0, values.Length);
		}

		public ulong Max(ulong[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(ulong[] values, out ulong min, out ulong max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(ulong[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(ulong[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Like long, a ulong above 2^53 is rounded to the nearest double; ulong.MaxValue converts
		/// to 2^64.
		/// </summary>
		private static double ToDouble(ulong value)
		{
			return value;
		}

		public bool IsSorted(ulong[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(ulong[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(ulong[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class Int16ArrayOps : IArrayOps<short>
	{
		public short Min(short[] values)
		{
			return Min(values, 0, values.Length);
		}

		public short Max(short[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(short[] values, out short min, out short max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(short[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(short[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Exact: every short fits in a double.
		/// </summary>
		private static double ToDouble(short value)
		{
			return value;
		}

		public bool IsSorted(short[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(short[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(short[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class UInt16ArrayOps : IArrayOps<ushort>
	{
		public ushort Min(ushort[] values)
		{
			return Min(values, 0, values.Length);
		}

		public ushort Max(ushort[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(ushort[] values, out ushort min, out ushort max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(ushort[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(ushort[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Exact: every ushort fits in a double.
		/// </summary>
		private static double ToDouble(ushort value)
		{
			return value;
		}

		public bool IsSorted(ushort[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(ushort[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(ushort[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class ByteArrayOps : IArrayOps<byte>
	{
		public byte Min(byte[] values)
		{
			return Min(values, 0, values.Length);
		}

		public byte Max(byte[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(byte[] values, out byte min, out byte max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(byte[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(byte[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Exact: every byte fits in a double.
		/// </summary>
		private static double ToDouble(byte value)
		{
			return value;
		}

		public bool IsSorted(byte[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(byte[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(byte[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class SByteArrayOps : IArrayOps<sbyte>
	{
		public sbyte Min(sbyte[] values)
		{
			return Min(values, 0, values.Length);
		}

		public sbyte Max(sbyte[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(sbyte[] values, out sbyte min, out sbyte max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(sbyte[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(sbyte[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Exact: every sbyte, including negative values, fits in a double.
		/// </summary>
		private static double ToDouble(sbyte value)
		{
			return value;
		}

		public bool IsSorted(sbyte[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(sbyte[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(sbyte[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class DateTimeArrayOps : IArrayOps<System.DateTime>
	{
		public System.DateTime Min(System.DateTime[] values)
		{
			return Min(values, 0, values.Length);
		}

		public System.DateTime Max(System.DateTime[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(System.DateTime[] values, out System.DateTime min, out System.DateTime max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(System.DateTime[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(System.DateTime[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		/// <summary>
		/// Ticks counts 100-nanosecond units. Current-era values are about 6.3e17, which lies
		/// between 2^59 and 2^60, so the double keeps steps of only 128 ticks (12.8 microseconds)
		/// and finer differences round away.
		/// </summary>
		private static double ToDouble(System.DateTime value)
		{
			return value.Ticks;
		}

		public bool IsSorted(System.DateTime[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(System.DateTime[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(System.DateTime[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}

	private partial class TimeSpanArrayOps : IArrayOps<System.TimeSpan>
	{
		/// <summary>
		/// Whole-array overload for TimeSpan, with the same forwarding as the other types.
		/// </summary>
		public System.TimeSpan Min(System.TimeSpan[] values)
		{
			return Min(values, 0, values.Length);
		}

		public System.TimeSpan Max(System.TimeSpan[] values)
		{
			return Max(values, 0, values.Length);
		}

		public void MinMax(System.TimeSpan[] values, out System.TimeSpan min, out System.TimeSpan max)
		{
			MinMax(values, 0, values.Length, out min, out max);
		}

		public bool HasNaN(System.TimeSpan[] values)
		{
			return HasNaN(values, 0, values.Length);
		}

		public bool MinGreaterThan(System.TimeSpan[] values, double floor, out double result)
		{
			return MinGreaterThan(values, 0, values.Length, floor, out result);
		}

		private static double ToDouble(System.TimeSpan value)
		{
			// TimeSpan ticks stay exact as doubles up to 2^53 ticks, about 28.5 years in either
			// direction; longer spans round to a multiple of 2 or more ticks.
			return value.Ticks;
		}

		public bool IsSorted(System.TimeSpan[] values, int startIndex, int count)
		{
			return false;
		}

		public bool IsSortedDescending(System.TimeSpan[] values, int startIndex, int count)
		{
			return false;
		}

		public ArrayRange Slice(System.TimeSpan[] values, int startIndex, int count)
		{
			return default(ArrayRange);
		}
	}
}
