using System;
using SciChart.Core.Utility;

/// <summary>
/// Argument checks of the 3D library; each throws when its condition fails.
/// </summary>
internal static class Guard
{
    public static void NotNull(object argument, string name)
    {
        if (argument == null)
        {
            throw new ArgumentNullException(name);
        }
    }

    public static void NotZero(int value, string name)
    {
        if (value == 0)
        {
            throw new ArgumentOutOfRangeException(name, value, "must not be zero");
        }
    }

    /// <summary>
    /// Starts a comparison on a value; the constraint's checks throw when it fails.
    /// </summary>
    public static GuardConstraint Argument(IComparable value, string name)
    {
        return new GuardConstraint(value, name);
    }
}

namespace SciChart.Charting3D
{
    internal static class Debug
    {
        internal static void AssertNotNull(object argument, string name)
        {
            Guard.NotNull(argument, name);
        }
    }

    internal static class GuardExtensions
    {
        internal static void AssertNotNull(this object argument, string name)
        {
            Guard.NotNull(argument, name);
        }

        /// <summary>
        /// Throws when the value is null, else starts a comparison on it.
        /// </summary>
        internal static GuardConstraint ThrowWhenNull<T>(this T value, string name)
        {
            Guard.NotNull(value, name);
            return new GuardConstraint(value as IComparable, name);
        }
    }
}
