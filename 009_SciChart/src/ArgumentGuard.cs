using System;

/// <summary>
/// Precondition checks of the data layer; each throws when its condition fails.
/// </summary>
internal static class ArgumentGuard
{
    public static void NotNull(object argument, string message)
    {
        if (argument == null)
        {
            throw new ArgumentNullException(message);
        }
    }

    public static void Assert(bool condition, string message)
    {
        if (!condition)
        {
            throw new InvalidOperationException(message);
        }
    }

    public static void AreEqual(int actual, string actualName, int expected, string expectedName)
    {
        if (actual != expected)
        {
            throw new InvalidOperationException(actualName + expectedName);
        }
    }

    /// <summary>
    /// Starts a comparison on a value; the constraint's checks throw when it fails.
    /// </summary>
    public static Constraint Assert(IComparable value, string name)
    {
        return new Constraint(value, name);
    }

    public static Constraint Argument(IComparable value, string name)
    {
        return new Constraint(value, name);
    }

    internal struct Constraint
    {
        private readonly IComparable _value;
        private readonly string _name;

        public Constraint(IComparable value, string name)
        {
            _value = value;
            _name = name;
        }

        public void IsLessThanOrEqualTo(IComparable other, string otherName = null)
        {
            if (_value.CompareTo(other) > 0)
            {
                throw new ArgumentOutOfRangeException(_name, _value, otherName);
            }
        }

        public void IsGreaterThanOrEqualTo(IComparable other)
        {
            if (_value.CompareTo(other) < 0)
            {
                throw new ArgumentOutOfRangeException(_name, _value, null);
            }
        }
    }
}

/// <summary>
/// Marks accessors that the hot loops read often; it has no effect at run time.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
internal sealed class FlagAttribute : Attribute
{
}

/// <summary>
/// How a fractional step count is rounded to whole steps.
/// </summary>
internal enum RoundingMode
{
    ToNearest,
    ToZero,
    ToNegativeInfinity,
    ToPositiveInfinity,
}
