/*
 * Computes range statistics over typed arrays: maximum, minimum, a combined min-max, an
 * ascending-order check, the smallest gap between neighbours and a NaN scan. Each generic entry
 * point looks up a worker by typeof(T) and forwards its arguments unchanged. A static constructor
 * registers one worker instance for each of thirteen element types, and the entry points cast the
 * stored object back to ISafeMath<T>. Each worker pins the array with fixed and reads it through a
 * pointer; the extremum scans handle sixteen elements per loop pass and then finish the leftovers
 * one at a time. In Max, Min and MinMax the count argument is an exclusive end index, while
 * IsStrictlySorted, GetMinDistanceBetweenPoints and HasNaNsInRange read it as a number of elements
 * starting at index.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Data.Utility
{
///<summary>
///Methods which work on arrays using GenericMath&lt;T&gt; interface.
///</summary>
internal static class SafeArrayMath
{
/// <summary>
/// Runs once, before any member of SafeArrayMath is first used, so MathByType is complete before
/// any entry point reads it. Each key must match the type argument of the ISafeMath&lt;T&gt; that
/// its worker implements, because the entry points cast by that key; a worker registered under the
/// wrong Type would make those casts throw InvalidCastException. A T that is not registered here
/// fails in the dictionary indexer with KeyNotFoundException.
/// </summary>
static SafeArrayMath()
{
// Values are typed as object because each worker implements a different closed ISafeMath<T>, and
// those interfaces share no common non-generic type here.
MathByType = new Dictionary<Type, object>();
MathByType[typeof(decimal)] = new SafeMathDecimal();
MathByType[typeof(double)] = new SafeMathDouble();
MathByType[typeof(float)] = new SafeMathFloat();
MathByType[typeof(int)] = new SafeMathInt();
MathByType[typeof(uint)] = new SafeMathUInt();
MathByType[typeof(long)] = new SafeMathLong();
MathByType[typeof(ulong)] = new SafeMathULong();
MathByType[typeof(short)] = new SafeMathShort();
MathByType[typeof(ushort)] = new SafeMathUShort();
MathByType[typeof(byte)] = new SafeMathByte();
MathByType[typeof(sbyte)] = new SafeMathSByte();
MathByType[typeof(DateTime)] = new SafeMathDateTime();
MathByType[typeof(TimeSpan)] = new SafeMathTimeSpan();
}

///<summary>
///Maximum among specified range in the input array. If range length is zero, MinValue is returned.
///</summary>
///<param name="array">Input array</param>
///<param name="index">Start index, inclusive</param>
///<param name="count">End index, exclusive</param>
internal static T Max<T>(T[] array, int index, int count)
{
// Forwards to the worker for T. Because count is the exclusive end, Max(a, 2, 5) scans a[2], a[3]
// and a[4], and index equal to count returns the worker's starting MinValue without reading the
// array.
return ((ISafeMath<T>)MathByType[typeof(T)]).Max(array, index, count);
}

///<summary>
///Minimum among specified range in the input array. If range length is zero, MaxValue is returned.
///</summary>
///<param name="array">Input array</param>
///<param name="index">Start index, inclusive</param>
///<param name="count">End index, exclusive</param>
internal static T Min<T>(T[] array, int index, int count)
{
// Mirror of Max. An empty range such as Min(a, 4, 4) returns the MaxValue the worker starts from,
// so a caller that could confuse that value with data must check the range length first.
return ((ISafeMath<T>)MathByType[typeof(T)]).Min(array, index, count);
}

///<summary>
///Returns minimum and maximum among specified range in the input array. If range length is zero,
///MaxValue is returned as minimum and MinValue as maximum.
///</summary>
///<param name="array">Input array</param>
///<param name="min">Output minimum</param>
///<param name="max">Output maximum</param>
internal static void MinMax<T>(T[] array, out T min, out T max)
{
// Passes array.Length as count, which the worker treats as the exclusive end, so every element
// from 0 is scanned. An empty array gives index == count == 0, and the worker returns its seed
// values before it pins the array; a null array fails here on array.Length.
MinMax(array, 0, array.Length, out min, out max);
}

///<summary>
///Returns minimum and maximum among specified range in the input array. If range length is zero,
///MaxValue is returned as minimum and MinValue as maximum.
///</summary>
///<param name="array">Input array</param>
///<param name="index">Start index, inclusive</param>
///<param name="count">End index, exclusive</param>
///<param name="min">Output minimum</param>
///<param name="max">Output maximum</param>
internal static void MinMax<T>(T[] array, int index, int count, out T min, out T max)
{
((ISafeMath<T>)MathByType[typeof(T)]).MinMax(array, index, count, out min, out max);
}

///<summary>
///Checks if the specified part of the array is sorted in ascending order. Equal neighbours
///are accepted, descending sequences result in false.
///</summary>
///<param name="array">Input array</param>
///<param name="index">Start index, inclusive</param>
///<param name="count">Number of elements used in comparisons</param>
internal static bool IsStrictlySorted<T>(T[] array, int index, int count)
{
// Here count is a number of elements starting at index, not an end index as in Max and Min. The
// check is non-decreasing: [1, 1, 2] gives true and [2, 1] gives false.
return ((ISafeMath<T>)MathByType[typeof(T)]).IsStrictlySorted(array, index, count);
}

///<summary>
///Computes the smallest distance between neighbouring points of the whole array. If there are fewer
///than two points, the distance is 1.
///</summary>
///<returns>True if all differences between neighbouring distances are within 'tolerance', false otherwise.</returns>
internal static bool GetMinDistanceBetweenPoints<T>(T[] array, double tolerance, out double minDistance)
{
// Covers the whole array with index 0 and count array.Length; the worker reads count as a length
// and computes its end as index + count.
return GetMinDistanceBetweenPoints(array, 0, array.Length, tolerance, out minDistance);
}

///<summary>
///Computes the smallest distance between neighbouring points in the specified range. If there are fewer
///than two points, the distance is 1.
///</summary>
///<returns>True if all differences between neighbouring distances are within 'tolerance', false otherwise.</returns>
internal static bool GetMinDistanceBetweenPoints<T>(T[] array, int index, int count, double tolerance, out double minDistance)
{
// Forwards to the worker, which converts every element to double before it subtracts, so
// minDistance is in that conversion's unit, for example ticks for DateTime and TimeSpan.
return ((ISafeMath<T>)MathByType[typeof(T)]).GetMinDistanceBetweenPoints(array, index, count, tolerance, out minDistance);
}

/// <summary>
///Checks if values array contains NaNs within specified index and count.
/// </summary>
/// <param name="values">Array of values</param>
/// <param name="index">Start index</param>
/// <param name="count">Number of elements used</param>
/// <returns>True if yes, false otherwise.</returns>
internal static bool HasNaNsInRange<T>(T[] values, int index, int count)
{
// Only the double and float workers inspect the values; every other registered worker returns
// false without reading the array.
return ((ISafeMath<T>)MathByType[typeof(T)]).HasNaNsInRange(values, index, count);
}

/// <summary>
/// Written only by the static constructor. Keys are element types and values are worker instances
/// that the entry points cast to ISafeMath&lt;T&gt;; readonly fixes the reference, not the
/// dictionary's contents.
/// </summary>
private static readonly IDictionary<Type, object> MathByType;

private interface ISafeMath<T>
{
/// <summary>
/// An empty range returns the type's MinValue; count is an exclusive end index.
/// </summary>
T Max(T[] array, int index, int count);
T Min(T[] array, int index, int count);
/// <summary>
/// Both out values are assigned even for an empty range, because the language requires out
/// parameters to be set before the method returns.
/// </summary>
void MinMax(T[] array, int index, int count, out T min, out T max);
bool IsStrictlySorted(T[] array, int index, int count);
/// <summary>
/// Outputs the smallest gap between consecutive elements and returns whether each gap stays within
/// tolerance of the gap before it.
/// </summary>
bool GetMinDistanceBetweenPoints(T[] array, int index, int count, double tolerance, out double minDistance);
bool HasNaNsInRange(T[] values, int index, int count);
}

/// <summary>
/// Worker for byte arrays. The class is unsafe so its methods can pin arrays and read them through
/// pointers; every byte value from 0 to 255 converts to double exactly.
/// </summary>
private unsafe class SafeMathByte : ISafeMath<Byte>
{
/// <summary>
/// Scans [index, count) for the largest byte. The running maximum starts at GenericMathExt's
/// MinValue, so any greater element replaces it, and an empty range returns that starting value.
/// </summary>
public Byte Max(Byte[] array, int index, int count)
{
Byte max = GenericMathExt<Byte>.Math.MinValue;
// The early return comes before the fixed statement, which matters for empty arrays: taking
// &array[0] on a zero-length array throws IndexOutOfRangeException.
if (index == count) return max;

int i = index;
int to = count;
// Number of elements to scan. Because count is the end index, index 3 and count 40 give a length
// of 37.
int length = count - index;
// Pins the array so the garbage collector cannot move it while p is in use. p points at element 0,
// so p[i] is the same slot as array[i] and the absolute index i is used throughout. Pointer reads
// are not bounds-checked, so index and count must already lie within the array.
fixed (Byte* p = &array[0])
{
// Unrolling runs only when more than 16 elements remain; a range of exactly 16 goes entirely
// through the tail loop.
if (length > 16)
{
// toUnrollable is the first index not covered by whole blocks of sixteen: index 3 and length 37
// give 3 + 37 - 5 = 35, so two passes cover indices 3 to 34. Each pass reads sixteen elements,
// advancing i fifteen times in the body and once in the loop header, so i lands exactly on
// toUnrollable and the != test cannot step past it.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
// Keeps the larger of the element and the running maximum; on a tie max stays as it is, which
// gives the same value for integers.
Byte element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

// Finishes the elements left after the unrolled blocks, or the whole range when it has 16 or fewer
// elements; in the example above it reads indices 35 to 39.
while (i != to)
{
Byte element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

/// <summary>
/// Counterpart of Max that keeps the smallest byte in [index, count). It starts from
/// GenericMathExt's MaxValue, which is also the result for an empty range.
/// </summary>
public Byte Min(Byte[] array, int index, int count)
{
Byte min = GenericMathExt<Byte>.Math.MaxValue;
// Same early exit as Max, taken before pinning, so an empty range never reads the array.
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (Byte* p = &array[0])
{
if (length > 16)
{
// Same block arithmetic as Max: sixteen elements per pass, up to the largest multiple of sixteen
// that fits in length.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Byte element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

// Handles the remainder: fewer than sixteen elements after unrolling, or the whole range when it
// has sixteen or fewer.
while (i != to)
{
Byte element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

/// <summary>
/// Finds both extremes of [index, count) in one pass, reading each element once and comparing it
/// with both running values.
/// </summary>
public void MinMax(Byte[] array, int index, int count, out Byte min, out Byte max)
{
// min starts at the top of the type's range and max at the bottom, so the first element read
// replaces both; when nothing is read, min stays above max.
min = GenericMathExt<Byte>.Math.MaxValue;
max = GenericMathExt<Byte>.Math.MinValue;
if (index == count) return;
// Declared once, outside both loops, because the unrolled loop and the tail loop share it.
Byte element;

int i = index;
int to = count;
int length = count - index;
fixed (Byte* p = &array[0])
{
if (length > 16)
{
// Blocks of sixteen as in Max: index 0 and count 20 give toUnrollable 16, so one pass runs and
// four elements go to the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Non-decreasing check over count elements from index. It returns false at the first element that
/// is smaller than its predecessor and true otherwise, so [3, 3, 5] passes.
/// </summary>
public bool IsStrictlySorted(Byte[] array, int index, int count)
{
// Here count is a length, so the exclusive end is index + count, unlike Max, Min and MinMax.
int to = index + count;
int i = index;
fixed (Byte* p = &array[0])
{
// Seeds prev with the first element and moves i past it, so the loop compares each later element
// with the one before it.
Byte prev = p[i++];
for (; i < to; i++)
{
Byte cur = p[i];
// Only a strict decrease fails; an equal neighbour falls through and becomes the new prev.
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Reads count elements from index, converts each to double and tracks two values: the smallest
/// difference between consecutive elements (current minus previous), written to minDistance, and
/// whether each difference stays within tolerance of the one before it, which is the return value.
/// </summary>
public bool GetMinDistanceBetweenPoints(Byte[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
// With fewer than two points there is no gap, so the method reports 1 and true without reading the
// array.
minDistance = 1.0;
return true;
}
// With exactly two points the single gap is returned as an absolute difference. The tolerance test
// is skipped because there is no second gap to compare with.
if (count == 2)
{
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is computed from the original index before index is advanced twice below; computing it
// afterwards would put the end two elements past the range.
int end = index + count;
fixed (Byte* p = &array[0])
{
// Reads the first two elements and moves index past them, so the loop starts at the third element.
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
// minDist holds the previous gap, not the minimum, and each new gap is compared with it;
// minDistance holds the running smallest gap.
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
// Example with values 0, 2, 4, 7 and tolerance 0.5: the gaps are 2, 2 and 3. The second gap
// differs from the first by 0; the third differs from the second by 1, which exceeds 0.5 and sets
// result to false. minDistance ends at 2.
if (Math.Abs(minDist - dist) > tolerance)
{
// The loop does not stop after a failure, so minDistance still covers every gap in the range.
result = false;
}
// Keeps the smallest gap seen so far; because the comparison is strict, an equal gap leaves it
// unchanged.
if (minDistance > dist)
{
minDistance = dist;
}
// Shifts the window so the next gap is compared with this one rather than with the first gap.
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Widens a byte to double; every byte value is represented exactly.
/// </summary>
private static double ToDouble(Byte value)
{
return value;
}

/// <summary>
/// Bytes have no NaN, so the range is not read and the result is false for any arguments.
/// </summary>
public bool HasNaNsInRange(Byte[] xVals, int index, int count)
{
return false;
}
}

private unsafe class SafeMathDateTime : ISafeMath<DateTime>
{
public DateTime Max(DateTime[] array, int index, int count)
{
// Starts from the MinValue that GenericMathExt gives for DateTime; an empty range such as index 5,
// count 5 returns it unchanged.
DateTime max = GenericMathExt<DateTime>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
// DateTime is an unmanaged struct, so it can be pinned and read through a DateTime* in the same
// way as the numeric types.
fixed (DateTime* p = &array[0])
{
if (length > 16)
{
// Sixteen DateTime elements per pass, with the same toUnrollable arithmetic as the byte worker.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
DateTime element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

// Reads the elements left over after the sixteen-element blocks.
while (i != to)
{
DateTime element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

/// <summary>
/// Finds the earliest DateTime in [index, count); an empty range returns the MaxValue it starts
/// from.
/// </summary>
public DateTime Min(DateTime[] array, int index, int count)
{
DateTime min = GenericMathExt<DateTime>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (DateTime* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
DateTime element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
DateTime element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(DateTime[] array, int index, int count, out DateTime min, out DateTime max)
{
// Seeds are reversed, so the first timestamp read becomes both min and max.
min = GenericMathExt<DateTime>.Math.MaxValue;
max = GenericMathExt<DateTime>.Math.MinValue;
if (index == count) return;
DateTime element;

int i = index;
int to = count;
int length = count - index;
fixed (DateTime* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Checks that times do not go backwards; two equal timestamps in a row are accepted.
/// </summary>
public bool IsStrictlySorted(DateTime[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (DateTime* p = &array[0])
{
DateTime prev = p[i++];
for (; i < to; i++)
{
DateTime cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Gaps between timestamps are in ticks, so a one-second step gives a gap of 10,000,000 and
/// tolerance has to be given in ticks as well.
/// </summary>
public bool GetMinDistanceBetweenPoints(DateTime[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
// For one timestamp or none the reported distance is 1, which in this worker reads as one tick.
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two timestamps give their absolute tick difference; 9:00 and 9:01 on the same day give
// 600,000,000.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// The end is fixed before index is moved past the first two timestamps.
int end = index + count;
fixed (DateTime* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
// The tolerance is in ticks, so with tolerance 0 any change in spacing between consecutive gaps
// makes the result false.
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Uses the raw tick count, so DateTimeKind plays no part in distances.
/// </summary>
private static double ToDouble(DateTime value)
{
return value.Ticks;
}

/// <summary>
/// DateTime has no NaN state, so the result is false and values is not read.
/// </summary>
public bool HasNaNsInRange(DateTime[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for decimal arrays. Comparisons use decimal, so Max, Min, MinMax and IsStrictlySorted are
/// exact; only the distance calculation converts to double.
/// </summary>
private unsafe class SafeMathDecimal : ISafeMath<decimal>
{
public decimal Max(decimal[] array, int index, int count)
{
// The search starts from this value, which is returned as is when index equals count.
decimal max = GenericMathExt<decimal>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
// decimal is a 16-byte unmanaged struct, so it can be pinned and read through a pointer like the
// other element types.
fixed (decimal* p = &array[0])
{
if (length > 16)
{
// Blocks of sixteen decimals: a length of 40 gives toUnrollable of index + 32 and leaves eight
// elements for the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
decimal element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

// Reads the leftover decimals one at a time.
while (i != to)
{
decimal element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public decimal Min(decimal[] array, int index, int count)
{
// Starts from the decimal MaxValue; an empty range returns that value.
decimal min = GenericMathExt<decimal>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (decimal* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
decimal element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
decimal element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(decimal[] array, int index, int count, out decimal min, out decimal max)
{
// Seeds are reversed, so the first decimal read replaces both extremes.
min = GenericMathExt<decimal>.Math.MaxValue;
max = GenericMathExt<decimal>.Math.MinValue;
if (index == count) return;
decimal element;

int i = index;
int to = count;
int length = count - index;
fixed (decimal* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Decimal comparison is exact, so values that differ only beyond double precision are still
/// ordered correctly here.
/// </summary>
public bool IsStrictlySorted(decimal[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (decimal* p = &array[0])
{
decimal prev = p[i++];
for (; i < to; i++)
{
decimal cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Differences are taken after conversion to double, so the gaps carry double rounding even though
/// the inputs are decimal.
/// </summary>
public bool GetMinDistanceBetweenPoints(decimal[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two values give their absolute difference; 1.5 and 0.25 give 1.25.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index is advanced over the first two elements.
int end = index + count;
fixed (decimal* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
// Compares each gap with the gap before it, not with the smallest gap.
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Explicit conversion that rounds the decimal to the nearest double.
/// </summary>
private static double ToDouble(decimal value)
{
return (double)value;
}

/// <summary>
/// decimal has no NaN, so the result is false without reading the array.
/// </summary>
public bool HasNaNsInRange(decimal[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for double arrays; it is one of the two workers whose NaN scan actually reads the values.
/// </summary>
private unsafe class SafeMathDouble : ISafeMath<Double>
{
public Double Max(Double[] array, int index, int count)
{
// Any comparison with NaN is false, so a NaN element never replaces max: NaNs are skipped rather
// than passed on, and a range holding only NaNs returns this starting value.
Double max = GenericMathExt<Double>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (Double* p = &array[0])
{
if (length > 16)
{
// Sixteen doubles per pass, then the tail loop handles what is left.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Double element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

// Reads the remaining doubles; NaN elements are skipped here for the same reason as in the blocks.
while (i != to)
{
Double element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public Double Min(Double[] array, int index, int count)
{
// Same NaN rule as Max: element < min is false for NaN, so a NaN never becomes the minimum.
Double min = GenericMathExt<Double>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (Double* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Double element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
Double element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

/// <summary>
/// One pass finds both extremes. A NaN element fails both comparisons and leaves min and max as
/// they are, so an all-NaN range returns the reversed seeds.
/// </summary>
public void MinMax(Double[] array, int index, int count, out Double min, out Double max)
{
min = GenericMathExt<Double>.Math.MaxValue;
max = GenericMathExt<Double>.Math.MinValue;
if (index == count) return;
Double element;

int i = index;
int to = count;
int length = count - index;
fixed (Double* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// A comparison with NaN is false, so a NaN neighbour never triggers the early false; for 1, NaN, 0
/// both comparisons involve NaN and the result is true.
/// </summary>
public bool IsStrictlySorted(Double[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (Double* p = &array[0])
{
Double prev = p[i++];
for (; i < to; i++)
{
Double cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Values are already double, so each gap is a plain subtraction. A NaN element makes the gaps
/// beside it NaN, and because Math.Abs(NaN) &gt; tolerance and minDistance &gt; NaN are both false,
/// NaN gaps neither fail the tolerance test nor replace minDistance.
/// </summary>
public bool GetMinDistanceBetweenPoints(Double[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two values give their absolute difference; 3.5 and 1.0 give 2.5.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two values.
int end = index + count;
fixed (Double* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Identity conversion; the value passes through unchanged.
/// </summary>
private static double ToDouble(Double value)
{
return value;
}

/// <summary>
/// Pins at values[index] rather than at element 0, so pPrices[0] is the first element of the range
/// and i runs from 0 to count - 1. It returns true at the first NaN; count 0 returns false, but
/// index must still be a valid element for the pin.
/// </summary>
public bool HasNaNsInRange(Double[] values, int index, int count)
{
fixed (double* pPrices = &values[index])
for (int i = 0; i < count; i++)
if (pPrices[i].IsNaN()) return true;
return false;
}
}

/// <summary>
/// Worker for float arrays. It runs the same algorithms as the double worker, including the NaN
/// scan, but compares in float.
/// </summary>
private unsafe class SafeMathFloat : ISafeMath<float>
{
public float Max(float[] array, int index, int count)
{
// NaN elements fail element > max and are skipped; an empty or all-NaN range returns this starting
// value.
float max = GenericMathExt<float>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (float* p = &array[0])
{
if (length > 16)
{
// Sixteen floats per pass, up to the largest multiple of sixteen that fits in length.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
float element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
float element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public float Min(float[] array, int index, int count)
{
// Starts from the float MaxValue; NaN elements never replace it because element < min is false for
// them.
float min = GenericMathExt<float>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (float* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
float element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
float element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(float[] array, int index, int count, out float min, out float max)
{
// Seeds are reversed; NaN elements leave both values unchanged.
min = GenericMathExt<float>.Math.MaxValue;
max = GenericMathExt<float>.Math.MinValue;
if (index == count) return;
float element;

int i = index;
int to = count;
int length = count - index;
fixed (float* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Compares in float before any conversion; equal neighbours pass and a strict decrease returns
/// false.
/// </summary>
public bool IsStrictlySorted(float[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (float* p = &array[0])
{
float prev = p[i++];
for (; i < to; i++)
{
float cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Each float is widened to double before subtracting, so gaps are computed in double from the
/// float values; 0.1f, for example, widens to about 0.10000000149011612.
/// </summary>
public bool GetMinDistanceBetweenPoints(float[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two floats give the absolute difference of their double forms.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two floats.
int end = index + count;
fixed (float* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Widening float to double is exact, so no rounding happens here.
/// </summary>
private static double ToDouble(float value)
{
return (double)value;
}

/// <summary>
/// Pins at values[index] and checks count floats for NaN, returning true at the first one found.
/// </summary>
public bool HasNaNsInRange(float[] values, int index, int count)
{
fixed (float* pPrices = &values[index])
for (int i = 0; i < count; i++)
if (pPrices[i].IsNaN()) return true;
return false;
}
}

/// <summary>
/// Worker for int arrays.
/// </summary>
private unsafe class SafeMathInt : ISafeMath<Int32>
{
public Int32 Max(Int32[] array, int index, int count)
{
// Starts from the int MinValue supplied by GenericMathExt; an empty range returns it.
Int32 max = GenericMathExt<Int32>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (Int32* p = &array[0])
{
if (length > 16)
{
// Sixteen ints per pass: a length of 50 gives 48 elements in three passes and 2 in the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Int32 element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
Int32 element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public Int32 Min(Int32[] array, int index, int count)
{
// Starts from GenericMathExt's int MaxValue; the first smaller element replaces it.
Int32 min = GenericMathExt<Int32>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (Int32* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Int32 element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
Int32 element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(Int32[] array, int index, int count, out Int32 min, out Int32 max)
{
// Seeds are reversed, so a single-element range gives min and max equal to that element.
min = GenericMathExt<Int32>.Math.MaxValue;
max = GenericMathExt<Int32>.Math.MinValue;
if (index == count) return;
Int32 element;

int i = index;
int to = count;
int length = count - index;
fixed (Int32* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Non-decreasing check in int; [5, 5, 4] returns false at the 4.
/// </summary>
public bool IsStrictlySorted(Int32[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (Int32* p = &array[0])
{
Int32 prev = p[i++];
for (; i < to; i++)
{
Int32 cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Ints convert to double exactly, so a gap such as 2,000,000,000 minus -2,000,000,000 comes out as
/// 4,000,000,000 without the overflow that subtracting in int would cause.
/// </summary>
public bool GetMinDistanceBetweenPoints(Int32[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two ints give their absolute difference computed in double.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two ints.
int end = index + count;
fixed (Int32* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Every int converts to double exactly.
/// </summary>
private static double ToDouble(Int32 value)
{
return value;
}

/// <summary>
/// Ints have no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(Int32[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for long arrays.
/// </summary>
private unsafe class SafeMathLong : ISafeMath<Int64>
{
public Int64 Max(Int64[] array, int index, int count)
{
// Starts from the long MinValue supplied by GenericMathExt; an empty range returns it.
Int64 max = GenericMathExt<Int64>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (Int64* p = &array[0])
{
if (length > 16)
{
// Sixteen longs per pass, then the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Int64 element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
Int64 element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public Int64 Min(Int64[] array, int index, int count)
{
// Starts from the long MaxValue; an empty range returns it.
Int64 min = GenericMathExt<Int64>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (Int64* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Int64 element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
Int64 element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(Int64[] array, int index, int count, out Int64 min, out Int64 max)
{
// Seeds are reversed so the first long replaces both extremes.
min = GenericMathExt<Int64>.Math.MaxValue;
max = GenericMathExt<Int64>.Math.MinValue;
if (index == count) return;
Int64 element;

int i = index;
int to = count;
int length = count - index;
fixed (Int64* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// The comparison is done in long, so it is exact across the whole range of values.
/// </summary>
public bool IsStrictlySorted(Int64[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (Int64* p = &array[0])
{
Int64 prev = p[i++];
for (; i < to; i++)
{
Int64 cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Longs beyond 2^53 in magnitude do not convert to double exactly, so gaps between very large
/// values are rounded; Max, Min and IsStrictlySorted stay exact because they compare in long.
/// </summary>
public bool GetMinDistanceBetweenPoints(Int64[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

int end = index + count;
fixed (Int64* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// The implicit long-to-double conversion rounds values beyond 2^53 in magnitude to the nearest
/// double.
/// </summary>
private static double ToDouble(Int64 value)
{
return value;
}

/// <summary>
/// Longs have no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(Int64[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for sbyte arrays, which hold values from -128 to 127.
/// </summary>
private unsafe class SafeMathSByte : ISafeMath<SByte>
{
public SByte Max(SByte[] array, int index, int count)
{
// Starts from the sbyte MinValue supplied by GenericMathExt.
SByte max = GenericMathExt<SByte>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (SByte* p = &array[0])
{
if (length > 16)
{
// Sixteen sbytes per pass.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
SByte element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
SByte element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public SByte Min(SByte[] array, int index, int count)
{
// Starts from the sbyte MaxValue; an empty range returns it.
SByte min = GenericMathExt<SByte>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (SByte* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
SByte element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
SByte element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(SByte[] array, int index, int count, out SByte min, out SByte max)
{
// Seeds are reversed so the first element sets both outputs.
min = GenericMathExt<SByte>.Math.MaxValue;
max = GenericMathExt<SByte>.Math.MinValue;
if (index == count) return;
SByte element;

int i = index;
int to = count;
int length = count - index;
fixed (SByte* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Signed comparison, so -1 followed by 0 counts as ascending.
/// </summary>
public bool IsStrictlySorted(SByte[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (SByte* p = &array[0])
{
SByte prev = p[i++];
for (; i < to; i++)
{
SByte cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

public bool GetMinDistanceBetweenPoints(SByte[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// -128 and 127 give a minDistance of 255; the difference is computed in double, so the sbyte range
// does not limit it.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two elements.
int end = index + count;
fixed (SByte* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Every sbyte converts to double exactly.
/// </summary>
private static double ToDouble(SByte value)
{
return value;
}

/// <summary>
/// sbyte has no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(SByte[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for short arrays.
/// </summary>
private unsafe class SafeMathShort : ISafeMath<Int16>
{
public Int16 Max(Int16[] array, int index, int count)
{
// Starts from the short MinValue supplied by GenericMathExt.
Int16 max = GenericMathExt<Int16>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (Int16* p = &array[0])
{
if (length > 16)
{
// Sixteen shorts per pass, then the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Int16 element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
Int16 element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public Int16 Min(Int16[] array, int index, int count)
{
// Starts from the short MaxValue; an empty range returns it.
Int16 min = GenericMathExt<Int16>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (Int16* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
Int16 element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
Int16 element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(Int16[] array, int index, int count, out Int16 min, out Int16 max)
{
// Seeds are reversed so the first element sets both outputs.
min = GenericMathExt<Int16>.Math.MaxValue;
max = GenericMathExt<Int16>.Math.MinValue;
if (index == count) return;
Int16 element;

int i = index;
int to = count;
int length = count - index;
fixed (Int16* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Signed comparison in short; equal neighbours pass.
/// </summary>
public bool IsStrictlySorted(Int16[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (Int16* p = &array[0])
{
Int16 prev = p[i++];
for (; i < to; i++)
{
Int16 cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Shorts convert to double exactly, so the gaps are exact.
/// </summary>
public bool GetMinDistanceBetweenPoints(Int16[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two shorts give their absolute difference; -32768 and 32767 give 65535.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two elements.
int end = index + count;
fixed (Int16* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Every short converts to double exactly.
/// </summary>
private static double ToDouble(Int16 value)
{
return value;
}

/// <summary>
/// Shorts have no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(Int16[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for TimeSpan arrays. TimeSpan comparisons order by tick count, and distances are measured
/// in ticks.
/// </summary>
private unsafe class SafeMathTimeSpan : ISafeMath<TimeSpan>
{
public TimeSpan Max(TimeSpan[] array, int index, int count)
{
// TimeSpan values can be negative, and the scan starts from GenericMathExt's MinValue for
// TimeSpan.
TimeSpan max = GenericMathExt<TimeSpan>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (TimeSpan* p = &array[0])
{
if (length > 16)
{
// Sixteen TimeSpan elements per pass, then the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
TimeSpan element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
TimeSpan element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public TimeSpan Min(TimeSpan[] array, int index, int count)
{
// Starts from the TimeSpan MaxValue; an empty range returns it.
TimeSpan min = GenericMathExt<TimeSpan>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (TimeSpan* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
TimeSpan element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
TimeSpan element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(TimeSpan[] array, int index, int count, out TimeSpan min, out TimeSpan max)
{
// Seeds are reversed so the first duration read replaces both.
min = GenericMathExt<TimeSpan>.Math.MaxValue;
max = GenericMathExt<TimeSpan>.Math.MinValue;
if (index == count) return;
TimeSpan element;

int i = index;
int to = count;
int length = count - index;
fixed (TimeSpan* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Checks that durations do not decrease; a negative duration after a positive one returns false.
/// </summary>
public bool IsStrictlySorted(TimeSpan[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (TimeSpan* p = &array[0])
{
TimeSpan prev = p[i++];
for (; i < to; i++)
{
TimeSpan cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Gaps are tick differences: durations of 1 ms and 3 ms give a gap of 20,000 ticks, so tolerance
/// has to be given in ticks.
/// </summary>
public bool GetMinDistanceBetweenPoints(TimeSpan[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two durations give their absolute tick difference.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two durations.
int end = index + count;
fixed (TimeSpan* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Returns the tick count as a long, converted implicitly to double.
/// </summary>
private static double ToDouble(TimeSpan value)
{
return value.Ticks;
}

/// <summary>
/// TimeSpan has no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(TimeSpan[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for uint arrays.
/// </summary>
private unsafe class SafeMathUInt : ISafeMath<UInt32>
{
public UInt32 Max(UInt32[] array, int index, int count)
{
// Starts from the uint MinValue supplied by GenericMathExt.
UInt32 max = GenericMathExt<UInt32>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (UInt32* p = &array[0])
{
if (length > 16)
{
// Sixteen uints per pass.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
UInt32 element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
UInt32 element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public UInt32 Min(UInt32[] array, int index, int count)
{
// Starts from the uint MaxValue; an empty range returns it.
UInt32 min = GenericMathExt<UInt32>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (UInt32* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
UInt32 element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
UInt32 element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(UInt32[] array, int index, int count, out UInt32 min, out UInt32 max)
{
// Seeds are reversed so the first element sets both outputs.
min = GenericMathExt<UInt32>.Math.MaxValue;
max = GenericMathExt<UInt32>.Math.MinValue;
if (index == count) return;
UInt32 element;

int i = index;
int to = count;
int length = count - index;
fixed (UInt32* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Unsigned comparison in uint; equal neighbours pass.
/// </summary>
public bool IsStrictlySorted(UInt32[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (UInt32* p = &array[0])
{
UInt32 prev = p[i++];
for (; i < to; i++)
{
UInt32 cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Elements are converted to double before subtracting, so a descending pair such as 5 then 3 gives
/// a gap of -2 instead of the wrap-around that uint subtraction would produce.
/// </summary>
public bool GetMinDistanceBetweenPoints(UInt32[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two uints give the absolute difference of their double forms.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two elements.
int end = index + count;
fixed (UInt32* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Every uint converts to double exactly.
/// </summary>
private static double ToDouble(UInt32 value)
{
return value;
}

/// <summary>
/// uint has no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(UInt32[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for ulong arrays.
/// </summary>
private unsafe class SafeMathULong : ISafeMath<UInt64>
{
public UInt64 Max(UInt64[] array, int index, int count)
{
// Starts from the ulong MinValue supplied by GenericMathExt.
UInt64 max = GenericMathExt<UInt64>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (UInt64* p = &array[0])
{
if (length > 16)
{
// Sixteen ulongs per pass, then the tail loop.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
UInt64 element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
UInt64 element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public UInt64 Min(UInt64[] array, int index, int count)
{
// Starts from the ulong MaxValue; an empty range returns it.
UInt64 min = GenericMathExt<UInt64>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (UInt64* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
UInt64 element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
UInt64 element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(UInt64[] array, int index, int count, out UInt64 min, out UInt64 max)
{
// Seeds are reversed so the first element sets both outputs.
min = GenericMathExt<UInt64>.Math.MaxValue;
max = GenericMathExt<UInt64>.Math.MinValue;
if (index == count) return;
UInt64 element;

int i = index;
int to = count;
int length = count - index;
fixed (UInt64* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// The comparison is done in ulong, so it stays exact even where double would round.
/// </summary>
public bool IsStrictlySorted(UInt64[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (UInt64* p = &array[0])
{
UInt64 prev = p[i++];
for (; i < to; i++)
{
UInt64 cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Gaps are computed in double after conversion; values above 2^53 are rounded first, so small gaps
/// between very large values are not exact.
/// </summary>
public bool GetMinDistanceBetweenPoints(UInt64[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two ulongs give the absolute difference of their double forms.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two elements.
int end = index + count;
fixed (UInt64* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// The implicit ulong-to-double conversion rounds values above 2^53 to the nearest double.
/// </summary>
private static double ToDouble(UInt64 value)
{
return value;
}

/// <summary>
/// ulong has no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(UInt64[] xVals, int index, int count)
{
return false;
}
}

/// <summary>
/// Worker for ushort arrays.
/// </summary>
private unsafe class SafeMathUShort : ISafeMath<UInt16>
{
public UInt16 Max(UInt16[] array, int index, int count)
{
// Starts from the ushort MinValue supplied by GenericMathExt.
UInt16 max = GenericMathExt<UInt16>.Math.MinValue;
if (index == count) return max;

int i = index;
int to = count;
int length = count - index;
fixed (UInt16* p = &array[0])
{
if (length > 16)
{
// Sixteen ushorts per pass.
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
UInt16 element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
i++;
element = p[i];
max = element > max ? element : max;
}
}

while (i != to)
{
UInt16 element = p[i];
max = element > max ? element : max;
i++;
}

return max;
}
}

public UInt16 Min(UInt16[] array, int index, int count)
{
// Starts from the ushort MaxValue; an empty range returns it.
UInt16 min = GenericMathExt<UInt16>.Math.MaxValue;
if (index == count) return min;

int i = index;
int to = count;
int length = count - index;
fixed (UInt16* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
UInt16 element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
i++;
element = p[i];
min = element < min ? element : min;
}
}

while (i != to)
{
UInt16 element = p[i];
min = element < min ? element : min;
i++;
}

return min;
}
}

public void MinMax(UInt16[] array, int index, int count, out UInt16 min, out UInt16 max)
{
// Seeds are reversed so the first element sets both outputs.
min = GenericMathExt<UInt16>.Math.MaxValue;
max = GenericMathExt<UInt16>.Math.MinValue;
if (index == count) return;
UInt16 element;

int i = index;
int to = count;
int length = count - index;
fixed (UInt16* p = &array[0])
{
if (length > 16)
{
for (int toUnrollable = index + length - (length % 16); i != toUnrollable; i++)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
}
}

while (i != to)
{
element = p[i];
max = element > max ? element : max;
min = element < min ? element : min;
i++;
}
}
}

/// <summary>
/// Unsigned comparison; equal neighbours pass and a strict decrease returns false.
/// </summary>
public bool IsStrictlySorted(UInt16[] array, int index, int count)
{
int to = index + count;
int i = index;
fixed (UInt16* p = &array[0])
{
UInt16 prev = p[i++];
for (; i < to; i++)
{
UInt16 cur = p[i];
if (cur < prev)
{
return false;
}
prev = cur;
}
}
return true;
}

/// <summary>
/// Each ushort converts to double before subtracting, so descending steps give negative gaps
/// instead of wrapping around.
/// </summary>
public bool GetMinDistanceBetweenPoints(UInt16[] array, int index, int count, double tolerance, out double minDistance)
{
bool result = true;
// Special cases
if (count <= 1)
{
minDistance = 1.0;
return true;
}
if (count == 2)
{
// Two ushorts give their absolute difference; 0 and 65535 give 65535.
minDistance = Math.Abs(ToDouble(array[index]) - ToDouble(array[index + 1]));
return true;
}

// end is taken before index moves past the first two elements.
int end = index + count;
fixed (UInt16* p = &array[0])
{
double firstXValue = ToDouble(p[index++]);
double secondXValue = ToDouble(p[index++]);
double minDist = secondXValue - firstXValue;
double lastXValue = secondXValue;
minDistance = minDist;
for (int i = index; i != end; i++)
{
double curXValue = ToDouble(p[i]);
double dist = curXValue - lastXValue;
if (Math.Abs(minDist - dist) > tolerance)
{
result = false;
}
if (minDistance > dist)
{
minDistance = dist;
}
minDist = dist;
lastXValue = curXValue;
}
}

return result;
}

/// <summary>
/// Every ushort converts to double exactly.
/// </summary>
private static double ToDouble(UInt16 value)
{
return value;
}

/// <summary>
/// ushort has no NaN, so the result is false.
/// </summary>
public bool HasNaNsInRange(UInt16[] xVals, int index, int count)
{
return false;
}
}
}
}
