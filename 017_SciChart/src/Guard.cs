using System;

/// <summary>
/// Argument and state checks that throw when they fail.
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

    public static void IsTrue(bool condition, string message)
    {
        if (!condition)
        {
            throw new InvalidOperationException(message);
        }
    }

    /// <summary>
    /// Runs the action; a failure is rethrown with the message, the original as inner exception.
    /// </summary>
    public static void Execute(Action action, string message)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(message, ex);
        }
    }

    public static Expectation<T> Expect<T>(T value)
    {
        return new Expectation<T>(value);
    }

    internal struct Expectation<T>
    {
        private readonly T _value;

        public Expectation(T value)
        {
            _value = value;
        }

        public void IsEqualTo(T expected, string message)
        {
            if (!Equals(_value, expected))
            {
                throw new ArgumentException(message);
            }
        }
    }
}
