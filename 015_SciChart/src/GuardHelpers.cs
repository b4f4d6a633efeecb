using System;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;

/// <summary>
/// Guard checks that throw with a formatted message from stored resource strings when a
/// precondition fails.
/// </summary>
internal static class GuardHelpers
{
    /// <summary>
    /// Throws an <see cref="ArgumentException"/> if the condition is false
    /// </summary>
    public static void RequireTrue(bool condition, string message)
    {
        if (!condition)
        {
            throw new ArgumentException(message);
        }
    }

    /// <summary>
    /// Throws an <see cref="ArgumentNullException"/> if the Argument is null
    /// </summary>
    public static void RequireNotNull(object argument, string argumentName)
    {
        if (argument == null)
        {
            // The name is formatted into the message and also passed as the parameter name, so the
            // exception carries it twice.
            throw new ArgumentNullException(argumentName, string.Format(ResourceStrings.GetStoredString(5113), argumentName));
        }
    }

    /// <summary>
    /// Throws an <see cref="IndexOutOfRangeException"/> if the value is zero
    /// </summary>
    public static void RequireNonZero(int value, string argumentName)
    {
        if (value == 0)
        {
            string message = string.Format(ResourceStrings.GetStoredString(5081), argumentName);
            // Zero is reported as an index error rather than an argument error, so callers
            // catching ArgumentException will not see it.
            throw new IndexOutOfRangeException(message);
        }
    }

    /// <summary>
    /// Throws an <see cref="InvalidOperationException"/> if argument is not equal to a comparand using int equality comparer
    /// </summary>
    public static void RequireEqual(int actual, string actualName, int expected, string expectedName)
    {
        if (actual != expected)
        {
            throw new InvalidOperationException(string.Format(ResourceStrings.GetStoredString(4926), actualName, expectedName));
        }
    }

    public static void RequireRealNumber(double value)
    {
        // IsRealNumber is an extension from SciChart.Core.Extensions; the offending value itself
        // is formatted into the message.
        if (!value.IsRealNumber())
        {
            throw new InvalidOperationException(string.Format(ResourceStrings.GetStoredString(4969), value));
        }
    }

    public static void RequireValidDate(DateTime dt, string variableName)
    {
        // MinValue and MaxValue are treated as unset dates, so both ends of the DateTime range are
        // rejected.
        if ((dt == DateTime.MinValue) || (dt == DateTime.MaxValue))
        {
            throw new InvalidOperationException(string.Format(ResourceStrings.GetStoredString(4938), variableName));
        }
    }

    public static GuardConstraint CreateConstraint(IComparable actual, string actualName)
    {
        return new GuardConstraint(actual, actualName);
    }

    public static void DoNothing(string message)
    {
    }

    /// <summary>
    /// Any exception from the constraint, including ArgumentException, is rethrown as
    /// InvalidOperationException with the caller's message and the original kept as InnerException.
    /// </summary>
    public static void InvokeWrapped(Action constraint, string message)
    {
        try
        {
            constraint();
        }
        catch (Exception exception)
        {
            throw new InvalidOperationException(message, exception);
        }
    }
}
