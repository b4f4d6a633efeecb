using System;
using System.Collections.Generic;

namespace SciChart.Data.Numerics.GenericMath
{
    /// <summary>
    /// Arithmetic and comparison on values of type T, so generic data code can work on any of the
    /// element types a series may hold.
    /// </summary>
    public interface IMath<T>
    {
        T MinValue { get; }

        T MaxValue { get; }

        T ZeroValue { get; }

        T Max(T a, T b);

        T Min(T a, T b);

        /// <summary>
        /// The smaller of a and b if it lies above floor, otherwise the larger.
        /// </summary>
        T MinGreaterThan(T floor, T a, T b);

        bool IsNaN(T value);

        T Subtract(T a, T b);

        T Abs(T a);

        double ToDouble(T value);

        T Mult(T lhs, T rhs);

        T Mult(T lhs, double rhs);

        T Div(T lhs, T rhs);

        T Add(T lhs, T rhs);

        T Inc(ref T value);

        T Dec(ref T value);

        T FromDouble(double dValue);
    }

    /// <summary>
    /// Holds the <see cref="IMath{T}"/> of each element type a series may hold; Math is null for
    /// any other type.
    /// </summary>
    public static class GenericMathExt<T>
    {
        public static readonly IMath<T> Math = (IMath<T>)GenericMathExt.Find(typeof(T));
    }

    internal static class GenericMathExt
    {
        private static readonly Dictionary<Type, object> MathByType = new Dictionary<Type, object>
        {
            { typeof(byte), new ByteMath() },
            { typeof(sbyte), new SByteMath() },
            { typeof(short), new Int16Math() },
            { typeof(ushort), new UInt16Math() },
            { typeof(int), new Int32Math() },
            { typeof(uint), new UnsignedIntMath() },
            { typeof(long), new Int64Math() },
            { typeof(ulong), new UnsignedLongMath() },
            { typeof(float), new SingleMath() },
            { typeof(double), new DoubleMath() },
            { typeof(decimal), new DecimalMath() },
            { typeof(DateTime), new DateTimeMath() },
            { typeof(TimeSpan), new TimeSpanMath() },
        };

        internal static object Find(Type type)
        {
            object math;
            return MathByType.TryGetValue(type, out math) ? math : null;
        }
    }
}
