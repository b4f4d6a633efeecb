using System;

/// <summary>
/// Argument checks of the charting code.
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

    public static void ArgumentNotNull(object argument, string name)
    {
        NotNull(argument, name);
    }

    public static void VerifyParameterIsNotNull(object argument, string name)
    {
        NotNull(argument, name);
    }

    /// <summary>
    /// Throws unless the value is a real number (not NaN nor infinite).
    /// </summary>
    public static void vbf(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            throw new ArgumentException(string.Format("{0} is not a real number", value));
        }
    }
}
