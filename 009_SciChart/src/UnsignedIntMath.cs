/// <summary>
/// Supplies IMath operations for uint through plain unsigned arithmetic; zero serves as both
/// minimum and zero value, and IsNaN is always false.
/// </summary>
internal sealed class UnsignedIntMath : SciChart.Data.Numerics.GenericMath.IMath<uint> {
    public uint MinValue {
        get {
            return 0u;
        }
    }
    public uint MaxValue {
        get {
            return uint.MaxValue;
        }
    }
    public uint ZeroValue {
        get {
            return 0u;
        }
    }
    public uint Max(uint a, uint b) {
        if (a <= b) {
            return b;
        }
        return a;
    }
    public uint Min(uint a, uint b) {
        if (a >= b) {
            return b;
        }
        return a;
    }
    /// <summary>
    /// Returns the smaller argument if it lies above floor, else the larger: floor 5 with 3 and 9
    /// gives 9, floor 2 gives 3.
    /// </summary>
    public uint MinGreaterThan(uint floor, uint a, uint b) {
        uint min = Min(a, b);
        uint max = Max(a, b);
        if (min.CompareTo(floor) <= 0) {
            return max;
        }
        return min;
    }
    public bool IsNaN(uint value) {
        return false;
    }
    /// <summary>
    /// In an unchecked context a negative result wraps, so 2 minus 3 yields uint.MaxValue.
    /// </summary>
    public uint Subtract(uint a, uint b) {
        return a - b;
    }
    public uint Abs(uint a) {
        return a;
    }
    public double ToDouble(uint value) {
        return value;
    }
    public uint Mult(uint lhs, uint rhs) {
        return lhs * rhs;
    }
    /// <summary>
    /// Computes in double and truncates toward zero, so 5 times 0.5 gives 2.
    /// </summary>
    public uint Mult(uint lhs, double rhs) {
        return (uint)(lhs * rhs);
    }
    public uint Div(uint lhs, uint rhs) {
        return lhs / rhs;
    }
    public uint Add(uint lhs, uint rhs) {
        return lhs + rhs;
    }
    /// <summary>
    /// Stores the incremented value through the reference and returns it, like prefix ++.
    /// </summary>
    public uint Inc(ref uint value) {
        ref uint target = ref value;
        uint result = value + 1u;
        target = result;
        return result;
    }
    public uint Dec(ref uint value) {
        ref uint target = ref value;
        uint result = value - 1u;
        target = result;
        return result;
    }
    public uint FromDouble(double dValue) {
        return (uint)dValue;
    }
}
