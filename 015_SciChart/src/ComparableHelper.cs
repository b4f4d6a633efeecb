/*
 * Keeps tables of minimum, maximum and zero values for the built-in numeric types plus DateTime
 * and TimeSpan, and converts a double into one of those types. The static constructor builds the
 * tables once, and the lookup methods throw InvalidOperationException for any type missing from
 * them. For conversion, CanRepresent range-checks the double first, and ConvertFromDouble then
 * either sends it to a clamping helper or to Convert.ChangeType. ConvertFromDouble returns null
 * when the range check fails. Larger, Smaller and their four-argument forms pick extremes through
 * CompareTo alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal class ComparableHelper
{
    /// <summary>
    /// Keyed by exact Type, so nullable and enum types are absent and their lookups throw.
    /// </summary>
    private static readonly IDictionary<Type, IComparable> MinValues;

    private static readonly IDictionary<Type, IComparable> MaxValues;

    private static readonly IDictionary<Type, IComparable> DefaultValues;

    /// <summary>
    /// Per-type finiteness predicates: the integer types always pass, and the other types defer to
    /// the IsXFinite helpers below.
    /// </summary>
    private static readonly IDictionary<Type, Func<IComparable, bool>> IsFiniteChecks;

    public static IComparable GetMinValue(Type type)
    {
        if (MinValues.ContainsKey(type))
        {
            return MinValues[type];
        }

        throw new InvalidOperationException(string.Format("Minimum value of type {0} is not supported", type));
    }

    public static T GetMinValue<T>() where T: IComparable
    {
        // The table holds a value boxed as exactly the requested type, so this unboxing cast
        // succeeds for every type in the table.
        return (T) GetMinValue(typeof(T));
    }

    public static IComparable GetMaxValue(Type type)
    {
        if (MaxValues.ContainsKey(type))
        {
            return MaxValues[type];
        }

        throw new InvalidOperationException(string.Format("Maximum value of type {0} is not supported", type));
    }

    public static T GetMaxValue<T>() where T : IComparable
    {
        return (T)GetMaxValue(typeof(T));
    }

    public static IComparable GetDefaultValue(Type type)
    {
        // Holds zero for every type; for DateTime and TimeSpan it is zero ticks.
        if (DefaultValues.ContainsKey(type))
        {
            return DefaultValues[type];
        }

        throw new InvalidOperationException(string.Format("Negative one value of type {0} is not supported", type));
    }

    /// <summary>
    /// Unlike the min and max forms, this has no IComparable constraint, but types missing from the
    /// table still throw.
    /// </summary>
    public static T GetDefaultValue<T>()
    {
        return (T)GetDefaultValue(typeof(T));
    }

    public static T Larger<T>(T a, T b) where T: IComparable
    {
        // Ties return b, for example Larger(3, 3) gives the second argument.
        if (a.CompareTo(b) <= 0)
        {
            return b;
        }
        
        return a;
    }

    public static T Smaller<T>(T a, T b) where T : IComparable
    {
        // Ties also return b here, since b wins whenever b is less than or equal to a.
        if (b.CompareTo(a) <= 0)
        {
            return b;
        }

        return a;
    }

    public static T LargestOfFour<T>(T a, T b, T c, T d) where T : IComparable
    {
        // Nested from the right, so when values compare equal the later argument wins.
        return Larger(a, Larger(b, Larger(c, d)));
    }

    public static T SmallestOfFour<T>(T a, T b, T c, T d) where T : IComparable
    {
        return Smaller(a, Smaller(b, Smaller(c, d)));
    }

    public static double TicksAsDouble(DateTime dateTime)
    {
        // The long tick count becomes a double implicitly, so counts above 2^53 can be rounded.
        return dateTime.Ticks;
    }

    /// <summary>
    /// Runs once, before the first use of any member, so every table is filled before a lookup.
    /// </summary>
    static ComparableHelper()
    {
        MaxValues = new Dictionary<Type, IComparable>
        {
            {typeof (long), long.MaxValue}, 
            {typeof (int), int.MaxValue}, 
            {typeof (short), short.MaxValue}, 
            {typeof (sbyte), sbyte.MaxValue}, 
            {typeof (ulong), ulong.MaxValue}, 
            {typeof (uint), uint.MaxValue}, 
            {typeof (ushort), ushort.MaxValue}, 
            {typeof (byte), byte.MaxValue}, 
            {typeof (decimal), decimal.MaxValue}, 
            {typeof (double), double.MaxValue}, 
            {typeof (float), float.MaxValue}, 
            {typeof (DateTime), DateTime.MaxValue}, 
            {typeof (TimeSpan), TimeSpan.MaxValue}, 
        };

        MinValues = new Dictionary<Type, IComparable>
        {
            {typeof (long), long.MinValue}, 
            {typeof (int), int.MinValue}, 
            {typeof (short), short.MinValue}, 
            {typeof (sbyte), sbyte.MinValue}, 
            {typeof (ulong), ulong.MinValue}, 
            {typeof (uint), uint.MinValue}, 
            {typeof (ushort), ushort.MinValue}, 
            {typeof (byte), byte.MinValue}, 
            {typeof (decimal), decimal.MinValue}, 
            {typeof (double), double.MinValue}, 
            {typeof (float), float.MinValue}, 
            {typeof (DateTime), DateTime.MinValue},
            {typeof (TimeSpan), TimeSpan.MinValue},
        };

        DefaultValues = new Dictionary<Type, IComparable>
        {
            {typeof (long), 0L}, 
            {typeof (int), 0}, 
            {typeof (short), (short)0}, 
            {typeof (sbyte), (sbyte)0}, 

            {typeof (ulong), 0ul}, 
            {typeof (uint), 0u}, 
            {typeof (ushort), (ushort)0}, 
            {typeof (byte), (byte)0}, 
                            
            {typeof (decimal), decimal.Zero}, 
            {typeof (double), 0d}, 
            {typeof (float), 0f}, 
            {typeof (DateTime), new DateTime(0L)}, 
            {typeof (TimeSpan), new TimeSpan(0L)}, 
        };

        IsFiniteChecks = new Dictionary<Type, Func<IComparable, bool>>
        {
            {typeof (long), x => true}, 
            {typeof (int), x => true},
            {typeof (short), x => true},
            {typeof (sbyte), x => true},

            {typeof (ulong), x => true}, 
            {typeof (uint), x => true}, 
            {typeof (ushort), x => true}, 
            {typeof (byte), x => true}, 

            {typeof (decimal), x => IsDecimalFinite((decimal) x)}, 
            {typeof (double), x => IsDoubleFinite((double) x)}, 
            {typeof (float), x => IsFloatFinite((float) x)}, 
            {typeof (DateTime), x => IsDateTimeFinite((DateTime) x)}, 
            {typeof (TimeSpan), x => IsTimeSpanFinite((TimeSpan) x)}, 
        };
    }

    private static bool IsDecimalFinite(decimal d)
    {
        // The two extremes count as not finite, which matches the values GetDecimal returns when
        // it clamps.
        return d > Decimal.MinValue && d < Decimal.MaxValue;
    }

    private static bool IsFloatFinite(float f)
    {
        // Besides infinity and NaN, float.MaxValue and float.MinValue themselves are rejected.
        return !float.IsInfinity(f) && !float.IsNaN(f) && f < float.MaxValue && f > float.MinValue;
    }

    private static bool IsDoubleFinite(double d)
    {
        // Every range helper below relies on this, so NaN, infinities and ±double.MaxValue fail
        // all of them.
        return !double.IsInfinity(d) && !double.IsNaN(d) && d < Double.MaxValue && d > Double.MinValue;
    }

    private static bool IsDateTimeFinite(DateTime dt)
    {
        // Only MaxValue counts as not finite, and MinValue passes; ToDateTime returns MaxValue for
        // non-finite input.
        return dt != DateTime.MaxValue;
    }

    private static bool IsTimeSpanFinite(TimeSpan ts)
    {
        return ts != TimeSpan.MaxValue;
    }

    private static bool IsDoubleInUInt64Range(double x)
    {
        // The bound is ulong.MaxValue rounded to double, which is 2^64. That value passes, then
        // Convert.ToUInt64 overflows and GetUInt64 clamps it.
        return IsDoubleFinite(x) && x >= 0 && x <= 1.8446744073709552E+19;
    }

    private static bool IsDoubleInUInt32Range(double x)
    {
        return IsDoubleFinite(x) && x >= 0 && x <= 4294967295;
    }

    private static bool IsDoubleInUInt16Range(double x)
    {
        return IsDoubleFinite(x) && x >= 0 && x <= 65535;
    }

    private static bool IsDoubleInSByteRange(double x)
    {
        return IsDoubleFinite(x) && x >= -128 && x <= 127;
    }

    private static bool IsDoubleInByteRange(double x)
    {
        return IsDoubleFinite(x) && x >= 0 && x <= 255;
    }

    private static bool IsDoubleInInt64Range(double x)
    {
        // The bound is 2^63, one above long.MaxValue. Convert.ToInt64(2^63) overflows, and
        // GetInt64 returns long.MaxValue.
        return IsDoubleFinite(x) && x >= -9.223372036854776E+18 && x <= 9.223372036854776E+18;
    }

    private static bool IsDoubleInInt32Range(double x)
    {
        return IsDoubleFinite(x) && x >= -2147483648 && x <= 2147483647;
    }

    private static bool IsDoubleInInt16Range(double x)
    {
        return IsDoubleFinite(x) && x >= -32768 && x <= 32767;
    }

    private static bool IsDoubleInDecimalRange(double x)
    {
        // The bound is decimal.MaxValue rounded to double, which is 2^96. At that value
        // Convert.ToDecimal overflows and GetDecimal clamps it.
        return IsDoubleFinite(x) && x >= -7.922816251426434E+28 && x <= 7.922816251426434E+28;
    }

    private static bool IsDoubleInSingleRange(double x)
    {
        return IsDoubleFinite(x) && x >= -3.4028234663852886E+38 && x <= 3.4028234663852886E+38;
    }

    private static bool IsDoubleValidTicks(double x)
    {
        // Accepts non-negative values up to 2^63, well past DateTime.MaxValue.Ticks, and
        // GetDateTime clamps the excess.
        return IsDoubleInInt64Range(x) && x >= 0;
    }

    public static DateTime ToDateTime(double x)
    {
        // Clamps to the DateTime range: -5 gives MinValue. The (long) cast truncates toward zero,
        // so 10.9 gives 10 ticks, whereas ConvertFromDouble rounds.
        if (IsDoubleFinite(x))
        {
            if (x <= DateTime.MinValue.Ticks)
            {
                return DateTime.MinValue;
            }

            if (x >= DateTime.MaxValue.Ticks)
            {
                return DateTime.MaxValue;
            }

            return new DateTime((long)x);
        }

        return DateTime.MaxValue;
    }

    /// <summary>
    /// Changes double to the specified type
    /// </summary>
    public static IComparable ConvertFromDouble(double x, Type type)
    {
        // DateTime and TimeSpan are handled before ChangeType, which cannot build them from a
        // double. The long, ulong and decimal helpers absorb the overflow at the rounded upper
        // bounds.
        if (CanRepresent(x, type))
        {
            if (type == typeof(DateTime))
            {
                return GetDateTime(x);
            }

            if (type == typeof(TimeSpan))
            {
                return GetTimeSpan(x);
            }

            if (type == typeof(ulong))
            {
                return GetUInt64(x);
            }

            if (type == typeof(long))
            {
                return GetInt64(x);
            }

            if (type == typeof(decimal))
            {
                return GetDecimal(x);
            }

            // This covers byte, sbyte, short, ushort, int, uint, float and double. Integer targets
            // round to nearest even, so 2.5 to int gives 2, and a double NaN is returned
            // unchanged.
            return (IComparable)Convert.ChangeType(x, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // Out-of-range input and unsupported types both yield null, so callers must check.
        return null;
    }

    private static TimeSpan GetTimeSpan(double x)
    {
        // Ticks come from GetInt64, so the value is rounded rather than truncated and clamped to
        // the long range.
        return new TimeSpan(GetInt64(x));
    }

    private static DateTime GetDateTime(double x)
    {
        // For example, x = 4e18 gives GetInt64 = 4e18, which is at least MaxValue.Ticks, so
        // MaxValue is returned.
        var dt = GetInt64(x);

        if (dt <= DateTime.MinValue.Ticks)
        {
            return DateTime.MinValue;
        } 
        
        if (dt >= DateTime.MaxValue.Ticks)
        {
            return DateTime.MaxValue;
        }

        return new DateTime(dt);
    }

    private static ulong GetUInt64(double x)
    {
        try
        {
            return Convert.ToUInt64(x);
        }
        catch (OverflowException)
        {
            // This is reached only at the rounded 2^64 edge or when called without the range
            // check; it picks the bound nearest the sign.
            return x < 0 ? UInt64.MinValue : UInt64.MaxValue;
        }
    }

    private static Int64 GetInt64(double x)
    {
        try
        {
            return Convert.ToInt64(x);
        }
        catch (OverflowException)
        {
            return x < 0 ? Int64.MinValue : Int64.MaxValue;
        }
    }

    private static decimal GetDecimal(double d)
    {
        try
        {
            return Convert.ToDecimal(d);
        }
        catch (OverflowException)
        {
            return d < 0 ? Decimal.MinValue : Decimal.MaxValue;
        }
    }


    /// <summary>
    /// Checks if a Double value is safe to convert to <see cref="Type"/>
    /// </summary>
    public static bool CanRepresent(double x, Type type)
    {
        // Every double passes for double, including NaN and infinities.
        if (type == typeof(double))
        {
            return true;
        }

        if (type == typeof(byte))
        {
            return IsDoubleInByteRange(x);
        }
        if (type == typeof(decimal))
        {
            return IsDoubleInDecimalRange(x);
        }
        if (type == typeof(short))
        {
            return IsDoubleInInt16Range(x);
        }
        if (type == typeof(int))
        {
            return IsDoubleInInt32Range(x);
        }
        // TimeSpan shares the long range, so negative ticks are allowed, while DateTime below
        // requires non-negative ticks.
        if (type == typeof(long) || type == typeof(TimeSpan))
        {
            return IsDoubleInInt64Range(x);
        }
        if (type == typeof(ushort))
        {
            return IsDoubleInUInt16Range(x);
        }
        if (type == typeof(uint))
        {
            return IsDoubleInUInt32Range(x);
        }
        if (type == typeof(ulong))
        {
            return IsDoubleInUInt64Range(x);
        }
        if (type == typeof(float))
        {
            return IsDoubleInSingleRange(x);
        }
        if (type == typeof(sbyte))
        {
            return IsDoubleInSByteRange(x);
        }
        if (type == typeof(DateTime))
        {
            return IsDoubleValidTicks(x);
        }

        // Any other type, such as a nullable or a string, is reported as not representable.
        return false;
    }
}
