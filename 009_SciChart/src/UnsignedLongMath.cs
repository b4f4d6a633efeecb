/// <summary>
/// Gives generic code the same arithmetic for 64-bit unsigned values; zero is both MinValue and
/// ZeroValue, and no value is NaN.
/// </summary>
internal sealed class UnsignedLongMath : SciChart.Data.Numerics.GenericMath.IMath<ulong> {
    public ulong MinValue {
        get {
            return 0ul;
        }
    }
    public ulong MaxValue {
        get {
            return ulong.MaxValue;
        }
    }
    public ulong ZeroValue {
        get {
            return 0ul;
        }
    }
    public ulong Max(ulong a, ulong b) {
        if (a <= b) {
            return b;
        }
        return a;
    }
    public ulong Min(ulong a, ulong b) {
        if (a >= b) {
            return b;
        }
        return a;
    }
    /// <summary>
    /// Picks the smaller of a and b unless it is at or below floor, then the larger: floor 7 with 7
    /// and 20 returns 20.
    /// </summary>
    public ulong MinGreaterThan(ulong floor, ulong a, ulong b) {
        ulong min = Min(a, b);
        ulong max = Max(a, b);
        if (min.CompareTo(floor) <= 0) {
            return max;
        }
        return min;
    }
    public bool IsNaN(ulong value) {
        return false;
    }
    public ulong Subtract(ulong a, ulong b) {
        return a - b;
    }
    public ulong Abs(ulong a) {
        return a;
    }
    /// <summary>
    /// Values above 2^53 may lose precision in the conversion to double.
    /// </summary>
    public double ToDouble(ulong value) {
        return value;
    }
    public ulong Mult(ulong lhs, ulong rhs) {
        return lhs * rhs;
    }
    public ulong Mult(ulong lhs, double rhs) {
        return (ulong)(lhs * rhs);
    }
    /// <summary>
    /// Integer division truncates, so 7 divided by 2 gives 3; a zero divisor throws
    /// DivideByZeroException.
    /// </summary>
    public ulong Div(ulong lhs, ulong rhs) {
        return lhs / rhs;
    }
    public ulong Add(ulong lhs, ulong rhs) {
        return lhs + rhs;
    }
    public ulong Inc(ref ulong value) {
        ref ulong target = ref value;
        ulong result = value + 1ul;
        target = result;
        return result;
    }
    /// <summary>
    /// Writes the decremented value back and returns it; in an unchecked context decrementing 0
    /// wraps to ulong.MaxValue.
    /// </summary>
    public ulong Dec(ref ulong value) {
        ref ulong target = ref value;
        ulong result = value - 1ul;
        target = result;
        return result;
    }
    public ulong FromDouble(double dValue) {
        return (ulong)dValue;
    }
}
