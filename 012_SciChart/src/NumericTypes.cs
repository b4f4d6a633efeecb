using System;
using System.Globalization;

/// <summary>
/// Turns the doubles the renderers work in back into values of a data series' type.
/// </summary>
internal static class NumericTypes
{
    public static IComparable AsComparable(double value, Type type)
    {
        if (type == typeof(DateTime))
        {
            return new DateTime((long)value);
        }
        if (type == typeof(TimeSpan))
        {
            return TimeSpan.FromTicks((long)value);
        }
        if (type == typeof(double))
        {
            return value;
        }
        return (IComparable)Convert.ChangeType(ValueSwapper.IsIntegerType(type) ? Math.Round(value) : value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The value as the given type, or null where the type cannot hold it.
    /// </summary>
    public static IComparable FromDouble(double value, Type type)
    {
        try
        {
            return AsComparable(value, type);
        }
        catch (Exception e) when (e is OverflowException || e is ArgumentOutOfRangeException)
        {
            return null;
        }
    }

    public static IComparable GetZeroValue(Type type)
    {
        return AsComparable(0d, type);
    }

    public static IComparable MinValueOf(Type type)
    {
        return (IComparable)type.GetField("MinValue").GetValue(null);
    }

    public static IComparable MaxValueOf(Type type)
    {
        return (IComparable)type.GetField("MaxValue").GetValue(null);
    }
}
