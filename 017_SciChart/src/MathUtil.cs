/*
 * Static numeric helpers for angles, powers of two, combinatorics and tolerance comparisons,
 * together with the angle constants used by NormalizeRadians and AngleDifference. The methods
 * share no state and can be called in any order. AngleDifference calls NormalizeRadians to check
 * that both inputs are already in range before it subtracts them.
 */
using System;

internal static class MathUtil {
  public const double Pi = 3.1415927410125732;

  public const double TwoPi = 6.2831854820251465;

  public const double HalfPi = 1.5707963705062866;

  public const double ThirdPi = 1.0471975803375244;

  public const double QuarterPi = 0.7853981852531433;

  public const double SixthPi = 0.5235987901687622;

  public const double TwoPiRadians = 6.2831854820251465;

  public const double ThreeHalvesPi = 4.71238911151886;

  public const double E = 2.7182817459106445;

  public const double Log10E = 0.4342944920063019;

  public const double Log2E = 1.4426950216293335;

  public static long NextPowerOfTwo(long value) {
    if (value < 0L)
      throw new ArgumentOutOfRangeException("numElements", "numElements is less than 1");
    // Rounds the base-2 logarithm up: 5 gives about 2.32, ceiling 3, result 8. Zero passes the
    // check, and Math.Log of 0 is negative infinity, so Pow returns 0.
    return (long)Math.Pow(2.0, Math.Ceiling(Math.Log(value, 2.0)));
  }

  public static int NextPowerOfTwo(int value) {
    if (value < 0)
      throw new ArgumentOutOfRangeException("v","Must be greater than 0");
    return (int)Math.Pow(2.0, Math.Ceiling(Math.Log(value, 2.0)));
  }

  public static float NextPowerOfTwo(float value) {
    if (value < 0.0)
      throw new ArgumentOutOfRangeException("val","must be greater than 0");
    return (float)Math.Pow(2.0, Math.Ceiling(Math.Log(value, 2.0)));
  }

  public static double NextPowerOfTwo(double value) {
    if (value < 0.0)
      throw new ArgumentOutOfRangeException("val","must be greater than zero");
    return Math.Pow(2.0, Math.Ceiling(Math.Log(value, 2.0)));
  }

  public static long Factorial(int n) {
    long result = 1L;
    // An n of 1 or less returns 1; a long holds results up to 20!.
    while (n > 1) {
      result *= n;
      n--;
    }
    return result;
  }

  /// <summary>
  /// Example: Choose(5,2) = 120 / (2 * 6) = 10. The result is built one factor at a time, dividing
  /// at each step, so no full factorial is formed.
  /// </summary>
  public static long Choose(int n, int k) {
    long result = 1L;
    for (int i = 1; i <= k; i++)
      result = result * (n - k + i) / i;
    return result;
  }

  public unsafe static float FastInverseSqrt(float value) {
    float half = 0.5f * value;
    // Reads the float's bit pattern as an int so that an initial estimate can be formed with
    // integer arithmetic.
    int bits = *(int*)(&value);
    bits = 1597463174 - (bits >> 1);
    value = *(float*)(&bits);
    // One Newton step for 1/sqrt(x), y*(1.5 - 0.5*x*y*y), refines the estimate; the result stays
    // approximate.
    value *= 1.5f - half * value * value;
    return value;
  }

  public static double FastInverseSqrt(double value) {
    // Goes through float, so any precision beyond single precision is lost.
    return FastInverseSqrt((float)value);
  }

  public static double NormalizeRadians(double angle) {
    // Only one period is added or removed: -1 becomes about 5.283, while an angle below -TwoPi
    // stays negative and throws.
    if (angle < 0.0)
      angle += TwoPi;
    if (angle >= TwoPi)
      angle -= TwoPi;
    if (angle < 0.0 || angle > TwoPi)
      throw new Exception("Angle error");
    return angle;
  }

  public static double AngleDifference(double from, double to) {
    // Both angles must already lie in the normalized range, tested by checking that normalizing
    // leaves each one unchanged.
    if (from != NormalizeRadians(from))
      throw new Exception(ResourceStore.GetString(23592));
    if (to != NormalizeRadians(to))
      throw new Exception(ResourceStore.GetString(23566));
    var difference = to - from;
    // Wraps the difference the shorter way round: from 0.1 to 6.2 gives 6.1, which is above Pi, so
    // the result is about -0.183.
    if (difference > Pi)
      difference -= TwoPi;
    if (difference < -Pi)
      difference += TwoPi;
    return difference;
  }

  public static double DegreesToRadians(double degrees) {
    return degrees * (Math.PI / 180);
  }

  public static double RadiansToDegrees(double radians) {
    return radians * (180 / Math.PI);
  }

  public static double Clamp(double value, double min, double max) {
    return value < min ? min : value > max ? max : value;
  }

  public static void Swap(ref double first, ref double second) {
    double temp = first;
    first = second;
    second = temp;
  }

  public static void Swap(ref float first, ref float second) {
    var temp = first;
    first = second;
    second = temp;
  }

  public static bool IsWithinTolerance(double value, double target, double tolerance) {
    double lower = target - tolerance;
    // Both bounds are strict: a value at exactly target plus or minus tolerance returns false, and
    // a zero tolerance always returns false.
    if (value > lower) {
      if (value < target + tolerance)
        return true;
    }
    return false;
  }
}
