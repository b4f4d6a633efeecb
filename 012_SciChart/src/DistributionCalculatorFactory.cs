/*
 * Picks a concrete distribution calculator for a pair of generic X and Y value types by comparing
 * typeof(TX) and typeof(TY) against a fixed list of types. The one method first rejects DateTime
 * and TimeSpan as the Y type. It then walks thirteen X-type blocks, each testing the same eleven
 * numeric Y types, and returns on the first match. The estimateBounds flag is passed unchanged to
 * whichever constructor runs, and each call builds a new object, so nothing is cached or shared
 * between calls. Any pair that matches no block ends at the final NotSupportedException.
 */
using System;
using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Static and internal with no fields, so it can only be used inside its assembly. Each result
/// depends only on the two type arguments and the flag passed in.
/// </summary>
internal static class DistributionCalculatorFactory
{
    /// <summary>
    /// Returns the calculator as the generic interface, so callers stay typed on TX and TY while
    /// the concrete class is fixed for each combination. The IComparable constraints also admit
    /// types such as string, char or bool, which have no block here. Those calls compile but throw
    /// at run time. Example: CreateCalculator&lt;double, float&gt;(true) passes the Y guard, fails
    /// the decimal X test, enters the double block and returns new
    /// DoubleFloatDistributionCalculator(true) from that block's third test.
    /// </summary>
    internal static IDataDistributionCalculator<TX, TY> CreateCalculator<TX, TY>(bool estimateBounds)
        where TX : IComparable
        where TY : IComparable
    {
        // The Y type is checked before any X dispatch. A DateTime or TimeSpan Y is therefore
        // rejected even when TX is supported. For instance CreateCalculator<DateTime, DateTime>
        // throws here and never reaches the DateTime X block further down.
        bool isDateTimeYValue = (typeof(TY) == typeof(DateTime));
        bool isTimeSpanYValue = (typeof(TY) == typeof(TimeSpan));
        // Because this guard runs first, the X blocks below never need to test for DateTime or
        // TimeSpan as Y. Each of them lists only the eleven numeric Y types.
        if (isDateTimeYValue || isTimeSpanYValue)
        {
            // The message text comes from a resource lookup by numeric key and is formatted with
            // the rejected Y type as argument zero. Control leaves the method before any
            // calculator is constructed.
            throw new NotSupportedException(string.Format(StringResources.GetString(50183), typeof(TY)));
        }

        #region typeof(TX) == typeof(decimal)
        // Each X block is a plain if with no else. When TX matches but TY is none of the eleven
        // listed types, control falls out of the block and every later X test fails, because TX
        // can equal only one type. Execution then reaches the final throw. So
        // CreateCalculator<decimal, string> ends with the X-type message naming decimal.
        if (typeof(TX) == typeof(decimal))
        {
            // The cast goes through object because C# will not convert a concrete class directly
            // to IDataDistributionCalculator<TX, TY> while TX and TY are open type parameters.
            // Routing through object defers the check to run time, where a constructed class that
            // does not implement the closed interface raises InvalidCastException. Every return in
            // this method uses the same pattern.
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalDistributionCalculator(estimateBounds)); }
            // Example: CreateCalculator<decimal, double>(false) fails the decimal Y test above,
            // matches here and returns new DecimalDoubleDistributionCalculator(false).
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalUlongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DecimalSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(double)
        // The double X block runs the same eleven Y tests in the same order as every other block.
        // The Y types are distinct, so the order of tests inside a block never changes which
        // constructor is picked. It only changes how many comparisons run before the match.
        if (typeof(TX) == typeof(double))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleDecimalDistributionCalculator(estimateBounds)); }
            // A double X with double Y skips only the decimal test and returns from here. It is
            // the second comparison inside this block and the fourth Type comparison overall,
            // after the two guard checks and the failed decimal X test.
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DoubleSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(float)
        // The float X block is reached only after the decimal and double X tests have failed. A
        // float TX therefore costs two extra Type comparisons before its own Y tests begin.
        if (typeof(TX) == typeof(float))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatUShortDistributionCalculator(estimateBounds)); }
            // The byte Y entry constructs FloatByteSpacingCalculator, whose name does not follow
            // the DistributionCalculator pattern of the entries around it. A search by that
            // pattern will not find this class, yet it is what callers asking for float X and byte
            // Y receive.
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatByteSpacingCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new FloatSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(int)
        // The int X block. Int32 and int name the same type, so the later tests written with
        // Int32, UInt32, Int64 and similar aliases compare identically to the keyword forms used
        // in the X tests.
        if (typeof(TX) == typeof(int))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntFloatDistributionCalculator(estimateBounds)); }
            // The same-type pair maps to IntDistributionCalculator, named with a single type. The
            // UInt64 entry two lines down maps to IntULongCalculator, so both fall outside a
            // search by the combined-name pattern.
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntULongCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new IntSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(uint)
        // The uint X block. Its decimal entry constructs UIntDecimalCalculator and its Int16 entry
        // constructs UintShortDistributionCalculator. Both are spelled differently from their
        // neighbours, which matters when locating the class behind a given pair.
        if (typeof(TX) == typeof(uint))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntDecimalCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntIntDistributionCalculator(estimateBounds)); }
            // The same-type uint pair maps to UIntDistributionCalculator, again named with a
            // single type.
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UintShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UIntSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(long)
        // The long X block. As in every block, none of these constructors is reached unless TX is
        // exactly long. A long-compatible type such as int does not fall through to here, because
        // the int block already matched or threw.
        if (typeof(TX) == typeof(long))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongUIntDistributionCalculator(estimateBounds)); }
            // Long X with Int64 Y constructs LongDataDistributionCalculator. Int64 and long are
            // the same type, so this is the same-type pair for this block.
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongDataDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new LongSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(ulong)
        // The ulong X block. Several entries here use mixed casing, such as
        // UlongFloatDataDistributionCalculator, UlongIntDistributionCalculator and
        // UlongSbyteDistributionCalculator. The constructed class name must match exactly when
        // tracing a pair to its implementation.
        if (typeof(TX) == typeof(ulong))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UlongFloatDataDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UlongIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongLongDistributionCalculator(estimateBounds)); }
            // The same-type ulong pair maps to UnsignedLongDistributionCalculator.
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UnsignedLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ULongByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UlongSbyteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(short)
        // The short X block, reached for TX equal to Int16 after eight failed X tests.
        if (typeof(TX) == typeof(short))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortDoubleDistributionCalculator(estimateBounds)); }
            // Short X with float Y constructs ShortFloatSpacingCalculator, another entry outside
            // the DistributionCalculator naming pattern.
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortFloatSpacingCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ShortSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(ushort)
        // The ushort X block. Its decimal entry uses UshortDecimalDistributionCalculator, while
        // the rest of the block spells the prefix UShort.
        if (typeof(TX) == typeof(ushort))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UshortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new UShortByteDistributionCalculator(estimateBounds)); }
            // This test is written across a braced body but behaves exactly like the one-line
            // tests above. It is the last Y check for a ushort X. Failing it leaves the block and
            // leads, through the remaining failed X tests, to the final throw.
            if (typeof(TY) == typeof(sbyte))
            {
                return (IDataDistributionCalculator<TX, TY>)(object)(new UShortSByteDistributionCalculator(estimateBounds));
            }
        }
        #endregion

        #region typeof(TX) == typeof(byte)
        // The byte X block. Byte and sbyte are different types, so a byte TX never enters the
        // sbyte block below, and the reverse holds too.
        if (typeof(TX) == typeof(byte))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteLongDistributionCalculator(estimateBounds)); }
            // Byte X with UInt64 Y constructs ByteUlongSpacingCalculator. The same-type byte pair
            // a few tests later maps to ByteDistributionCalculator, and the sbyte Y entry maps to
            // ByteSByteDataDistributionCalculator.
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteUlongSpacingCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteUshortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new ByteSByteDataDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(sbyte)
        // The sbyte X block, the last of the numeric X blocks before the two time types.
        if (typeof(TX) == typeof(sbyte))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteShortDistributionCalculator(estimateBounds)); }
            // Sbyte X with UInt16 Y constructs SByteUShortSpacingCalculator, another class outside
            // the DistributionCalculator naming pattern.
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteUShortSpacingCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new SByteSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(DateTime)
        // DateTime is accepted as X but never as Y, since the guard at the top has already thrown
        // for a DateTime or TimeSpan Y. The Y tests here cover only the numeric types. Example:
        // CreateCalculator<DateTime, double>(false) returns new
        // DateTimeDoubleDistributionCalculator(false).
        if (typeof(TX) == typeof(DateTime))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeIntDistributionCalculator(estimateBounds)); }
            // The UInt32 Y entry uses DateTimeUintDistributionCalculator, spelled with a
            // lower-case i, unlike other blocks that use UInt.
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeUintDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new DateTimeSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(TX) == typeof(TimeSpan)
        // TimeSpan X gets its own block of eleven numeric Y entries, parallel to DateTime.
        // Example: CreateCalculator<TimeSpan, int>(true) passes the guard, fails the twelve
        // earlier X tests and returns new TimeSpanIntDistributionCalculator(true).
        if (typeof(TX) == typeof(TimeSpan))
        {
            if (typeof(TY) == typeof(decimal)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(double)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(float)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt32)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanLongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt64)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanULongDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(Int16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(UInt16)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(byte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanByteDistributionCalculator(estimateBounds)); }
            if (typeof(TY) == typeof(sbyte)) { return (IDataDistributionCalculator<TX, TY>)(object)(new TimeSpanSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        // Reached in two cases: any TX outside the thirteen listed types, such as string or char,
        // and a listed TX paired with an unlisted TY. The message is formatted from TX alone in
        // both cases, so CreateCalculator<int, bool> produces text naming System.Int32. This text
        // is a literal, unlike the resource lookup used by the Y guard.
        throw new NotSupportedException(string.Format("The DataDistributionCalculator for Generic Type X: {0} not implemented", typeof(TX)));
    }
}
