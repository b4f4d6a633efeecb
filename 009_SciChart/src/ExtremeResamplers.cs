/*
 * Declares 147 internal subclasses of ExtremeResamplerBase. Each one closes the base over one pair
 * of type arguments: the first from sbyte, DateTime, TimeSpan, double, float, int, uint, long,
 * ulong, short, ushort or byte, the second from double, float, int, uint, long, ulong, short,
 * ushort, byte or sbyte. Each adds only a private readonly _valueSelector built by its field
 * initializer. The 27 classes from SByteToUInt32ExtremeResampler through
 * TimeSpanToSByteExtremeResampler take their selector type from one set of ten, chosen only by the
 * second type argument. The 120 classes from DoubleToDoubleExtremeResampler to the end use a
 * second set of ten, chosen the same way, and the two sets share no type. That later block alone
 * covers all 120 type pairs, so each earlier class repeats a pair that a class ending in 2 or
 * Variant also closes, and the two differ only in the selector type they hold.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;

/// <summary>
/// Closes the base over sbyte and uint. SByteToUInt32ExtremeResampler2 closes the same pair but
/// holds a UInt32Resampler. A lookup keyed only by the two type arguments would therefore match
/// both classes, and the caller has to name the one it wants.
/// </summary>
internal class SByteToUInt32ExtremeResampler : ExtremeResamplerBase<sbyte, uint>
{
    /// <summary>
    /// Instance field initializers run before the ExtremeResamplerBase constructor, so
    /// _valueSelector already holds its object while the base constructor executes. The field is
    /// readonly and no constructor is declared here, so it keeps that one object for the life of
    /// the instance. Each instance creates its own selector, so two resamplers of this class never
    /// share one.
    /// </summary>
    private readonly UIntResampleHandle _valueSelector = new UIntResampleHandle();
}

/// <summary>
/// Its twin SByteToInt64ExtremeResampler2 closes the same sbyte and long pair but holds an
/// Int64Resampler.
/// </summary>
internal class SByteToInt64ExtremeResampler : ExtremeResamplerBase<sbyte, long>
{
    /// <summary>
    /// LongLongResampler2 is the earlier block's selector for every long second argument. It
    /// appears again, unchanged, in DateTimeToInt64ExtremeResampler and
    /// TimeSpanToInt64ExtremeResampler.
    /// </summary>
    private readonly LongLongResampler2 _valueSelector = new LongLongResampler2();
}

/// <summary>
/// Paired with SByteToUInt64ExtremeResampler2, which holds UInt64Resampler for the same sbyte and
/// ulong arguments.
/// </summary>
internal class SByteToUInt64ExtremeResampler : ExtremeResamplerBase<sbyte, ulong>
{
    /// <summary>
    /// ULongLongResampler has no 2 suffix while its long sibling LongLongResampler2 does, so copy
    /// the selector names exactly when adding a class to this block.
    /// </summary>
    private readonly ULongLongResampler _valueSelector = new ULongLongResampler();
}

/// <summary>
/// Twin of SByteToInt16ExtremeResampler2, which selects with Int16Resampler instead of
/// ShortResampleHandle.
/// </summary>
internal class SByteToInt16ExtremeResampler : ExtremeResamplerBase<sbyte, short>
{
    private readonly ShortResampleHandle _valueSelector = new ShortResampleHandle();
}

/// <summary>
/// Twin of SByteToUInt16ExtremeResampler2, which holds UInt16Resampler.
/// </summary>
internal class SByteToUInt16ExtremeResampler : ExtremeResamplerBase<sbyte, ushort>
{
    private readonly UShortResampleHandle _valueSelector = new UShortResampleHandle();
}

/// <summary>
/// Twin of SByteToByteExtremeResampler2, which holds ByteResampler rather than ByteResampleHandle.
/// The two selector names differ by one word, so check the block before copying a line.
/// </summary>
internal class SByteToByteExtremeResampler : ExtremeResamplerBase<sbyte, byte>
{
    private readonly ByteResampleHandle _valueSelector = new ByteResampleHandle();
}

/// <summary>
/// The only pair in the earlier block whose two type arguments are the same. Its twin
/// SByteToSByteExtremeResampler2 holds NativeHandleOwner2, which is the later block's selector for
/// every sbyte second argument.
/// </summary>
internal class SByteToSByteExtremeResampler : ExtremeResamplerBase<sbyte, sbyte>
{
    /// <summary>
    /// SByteResampleHandle is the earlier block's selector for every sbyte second argument.
    /// DateTimeToSByteExtremeResampler and TimeSpanToSByteExtremeResampler hold it as well.
    /// </summary>
    private readonly SByteResampleHandle _valueSelector = new SByteResampleHandle();
}

/// <summary>
/// Starts the DateTime run of the earlier block: ten classes, one per second type, in the order
/// double, float, int, uint, long, ulong, short, ushort, byte, sbyte. Each one has a twin with the
/// Variant suffix further down. This class's twin is DateTimeToDoubleExtremeResamplerVariant, which
/// holds DoubleResampleHandle.
/// </summary>
internal class DateTimeToDoubleExtremeResampler : ExtremeResamplerBase<DateTime, double>
{
    /// <summary>
    /// DoubleResampler2 appears only in the DateTime and TimeSpan double classes of the earlier
    /// block, because that block's sbyte run has no double class.
    /// </summary>
    private readonly DoubleResampler2 _valueSelector = new DoubleResampler2();
}

/// <summary>
/// Twin of DateTimeToSingleExtremeResamplerVariant, which holds FloatResampleHandle.
/// </summary>
internal class DateTimeToSingleExtremeResampler : ExtremeResamplerBase<DateTime, float>
{
    /// <summary>
    /// FloatResampler2 is held here and in TimeSpanToSingleExtremeResampler and nowhere else.
    /// </summary>
    private readonly FloatResampler2 _valueSelector = new FloatResampler2();
}

/// <summary>
/// Twin of DateTimeToInt32ExtremeResamplerVariant, which holds Int32Resampler.
/// </summary>
internal class DateTimeToInt32ExtremeResampler : ExtremeResamplerBase<DateTime, int>
{
    /// <summary>
    /// IntResampleHandle occurs only at the DateTime and TimeSpan int pairs, because the earlier
    /// sbyte run starts at uint.
    /// </summary>
    private readonly IntResampleHandle _valueSelector = new IntResampleHandle();
}

/// <summary>
/// Shares UIntResampleHandle with the sbyte and TimeSpan uint classes of this block.
/// DateTimeToUInt32ExtremeResamplerVariant is its twin.
/// </summary>
internal class DateTimeToUInt32ExtremeResampler : ExtremeResamplerBase<DateTime, uint>
{
    private readonly UIntResampleHandle _valueSelector = new UIntResampleHandle();
}

/// <summary>
/// Twin of DateTimeToInt64ExtremeResamplerVariant, which holds Int64Resampler in place of
/// LongLongResampler2.
/// </summary>
internal class DateTimeToInt64ExtremeResampler : ExtremeResamplerBase<DateTime, long>
{
    private readonly LongLongResampler2 _valueSelector = new LongLongResampler2();
}

/// <summary>
/// Twin of DateTimeToUInt64ExtremeResamplerVariant, which holds UInt64Resampler.
/// </summary>
internal class DateTimeToUInt64ExtremeResampler : ExtremeResamplerBase<DateTime, ulong>
{
    private readonly ULongLongResampler _valueSelector = new ULongLongResampler();
}

/// <summary>
/// Twin of DateTimeToInt16ExtremeResamplerVariant, which holds Int16Resampler.
/// </summary>
internal class DateTimeToInt16ExtremeResampler : ExtremeResamplerBase<DateTime, short>
{
    private readonly ShortResampleHandle _valueSelector = new ShortResampleHandle();
}

/// <summary>
/// Twin of DateTimeToUInt16ExtremeResamplerVariant, which holds UInt16Resampler.
/// </summary>
internal class DateTimeToUInt16ExtremeResampler : ExtremeResamplerBase<DateTime, ushort>
{
    private readonly UShortResampleHandle _valueSelector = new UShortResampleHandle();
}

/// <summary>
/// Twin of DateTimeToByteExtremeResamplerVariant, which holds ByteResampler.
/// </summary>
internal class DateTimeToByteExtremeResampler : ExtremeResamplerBase<DateTime, byte>
{
    private readonly ByteResampleHandle _valueSelector = new ByteResampleHandle();
}

/// <summary>
/// Ends the DateTime run. Its twin DateTimeToSByteExtremeResamplerVariant holds NativeHandleOwner2.
/// </summary>
internal class DateTimeToSByteExtremeResampler : ExtremeResamplerBase<DateTime, sbyte>
{
    private readonly SByteResampleHandle _valueSelector = new SByteResampleHandle();
}

/// <summary>
/// Starts the TimeSpan run, which matches the DateTime run above selector for selector and in the
/// same order. Each class has a Variant twin in the last ten classes of the file.
/// </summary>
internal class TimeSpanToDoubleExtremeResampler : ExtremeResamplerBase<TimeSpan, double>
{
    private readonly DoubleResampler2 _valueSelector = new DoubleResampler2();
}

internal class TimeSpanToSingleExtremeResampler : ExtremeResamplerBase<TimeSpan, float>
{
    private readonly FloatResampler2 _valueSelector = new FloatResampler2();
}

/// <summary>
/// Like its DateTime counterpart, it holds IntResampleHandle.
/// TimeSpanToInt32ExtremeResamplerVariant holds Int32Resampler for the same pair.
/// </summary>
internal class TimeSpanToInt32ExtremeResampler : ExtremeResamplerBase<TimeSpan, int>
{
    private readonly IntResampleHandle _valueSelector = new IntResampleHandle();
}

internal class TimeSpanToUInt32ExtremeResampler : ExtremeResamplerBase<TimeSpan, uint>
{
    private readonly UIntResampleHandle _valueSelector = new UIntResampleHandle();
}

/// <summary>
/// Its twin TimeSpanToInt64ExtremeResamplerVariant holds Int64Resampler.
/// </summary>
internal class TimeSpanToInt64ExtremeResampler : ExtremeResamplerBase<TimeSpan, long>
{
    private readonly LongLongResampler2 _valueSelector = new LongLongResampler2();
}

internal class TimeSpanToUInt64ExtremeResampler : ExtremeResamplerBase<TimeSpan, ulong>
{
    private readonly ULongLongResampler _valueSelector = new ULongLongResampler();
}

/// <summary>
/// Its twin TimeSpanToInt16ExtremeResamplerVariant holds Int16Resampler.
/// </summary>
internal class TimeSpanToInt16ExtremeResampler : ExtremeResamplerBase<TimeSpan, short>
{
    private readonly ShortResampleHandle _valueSelector = new ShortResampleHandle();
}

internal class TimeSpanToUInt16ExtremeResampler : ExtremeResamplerBase<TimeSpan, ushort>
{
    private readonly UShortResampleHandle _valueSelector = new UShortResampleHandle();
}

/// <summary>
/// Its twin TimeSpanToByteExtremeResamplerVariant holds ByteResampler.
/// </summary>
internal class TimeSpanToByteExtremeResampler : ExtremeResamplerBase<TimeSpan, byte>
{
    private readonly ByteResampleHandle _valueSelector = new ByteResampleHandle();
}

/// <summary>
/// Last class of the earlier block. Its twin TimeSpanToSByteExtremeResamplerVariant is the final
/// class in the file.
/// </summary>
internal class TimeSpanToSByteExtremeResampler : ExtremeResamplerBase<TimeSpan, sbyte>
{
    private readonly SByteResampleHandle _valueSelector = new SByteResampleHandle();
}

/// <summary>
/// Starts the later block. Its runs of ten, one per first type, together cover all 120 pairs, with
/// the second type always in the same order. Names from here on carry a suffix only where the
/// earlier block already uses the plain name.
/// </summary>
internal class DoubleToDoubleExtremeResampler : ExtremeResamplerBase<double, double>
{
    /// <summary>
    /// DoubleResampleHandle is held by every class in this block whose second argument is double,
    /// twelve classes in all.
    /// </summary>
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class DoubleToSingleExtremeResampler : ExtremeResamplerBase<double, float>
{
    /// <summary>
    /// FloatResampleHandle serves every float second argument in this block, in contrast to
    /// FloatResampler2 in the earlier block.
    /// </summary>
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

/// <summary>
/// For int second arguments this block uses Int32Resampler, where the earlier block uses
/// IntResampleHandle.
/// </summary>
internal class DoubleToInt32ExtremeResampler : ExtremeResamplerBase<double, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class DoubleToUInt32ExtremeResampler : ExtremeResamplerBase<double, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class DoubleToInt64ExtremeResampler : ExtremeResamplerBase<double, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class DoubleToUInt64ExtremeResampler : ExtremeResamplerBase<double, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class DoubleToInt16ExtremeResampler : ExtremeResamplerBase<double, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class DoubleToUInt16ExtremeResampler : ExtremeResamplerBase<double, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class DoubleToByteExtremeResampler : ExtremeResamplerBase<double, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

/// <summary>
/// Ends the double run. All twelve classes in this block with an sbyte second argument hold
/// NativeHandleOwner2.
/// </summary>
internal class DoubleToSByteExtremeResampler : ExtremeResamplerBase<double, sbyte>
{
    /// <summary>
    /// Each instance creates its own object, so two DoubleToSByteExtremeResampler instances hold
    /// two distinct NativeHandleOwner2 objects.
    /// </summary>
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The float run uses the same ten selectors as the double run above, in the same order.
/// </summary>
internal class SingleToDoubleExtremeResampler : ExtremeResamplerBase<float, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class SingleToSingleExtremeResampler : ExtremeResamplerBase<float, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class SingleToInt32ExtremeResampler : ExtremeResamplerBase<float, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class SingleToUInt32ExtremeResampler : ExtremeResamplerBase<float, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class SingleToInt64ExtremeResampler : ExtremeResamplerBase<float, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class SingleToUInt64ExtremeResampler : ExtremeResamplerBase<float, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class SingleToInt16ExtremeResampler : ExtremeResamplerBase<float, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class SingleToUInt16ExtremeResampler : ExtremeResamplerBase<float, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class SingleToByteExtremeResampler : ExtremeResamplerBase<float, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class SingleToSByteExtremeResampler : ExtremeResamplerBase<float, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The int run. Int32ToInt32ExtremeResampler in this run pairs int with itself.
/// </summary>
internal class Int32ToDoubleExtremeResampler : ExtremeResamplerBase<int, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class Int32ToSingleExtremeResampler : ExtremeResamplerBase<int, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class Int32ToInt32ExtremeResampler : ExtremeResamplerBase<int, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class Int32ToUInt32ExtremeResampler : ExtremeResamplerBase<int, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class Int32ToInt64ExtremeResampler : ExtremeResamplerBase<int, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class Int32ToUInt64ExtremeResampler : ExtremeResamplerBase<int, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class Int32ToInt16ExtremeResampler : ExtremeResamplerBase<int, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class Int32ToUInt16ExtremeResampler : ExtremeResamplerBase<int, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class Int32ToByteExtremeResampler : ExtremeResamplerBase<int, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class Int32ToSByteExtremeResampler : ExtremeResamplerBase<int, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The uint run, laid out like the runs before it.
/// </summary>
internal class UInt32ToDoubleExtremeResampler : ExtremeResamplerBase<uint, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class UInt32ToSingleExtremeResampler : ExtremeResamplerBase<uint, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class UInt32ToInt32ExtremeResampler : ExtremeResamplerBase<uint, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class UInt32ToUInt32ExtremeResampler : ExtremeResamplerBase<uint, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class UInt32ToInt64ExtremeResampler : ExtremeResamplerBase<uint, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class UInt32ToUInt64ExtremeResampler : ExtremeResamplerBase<uint, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class UInt32ToInt16ExtremeResampler : ExtremeResamplerBase<uint, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class UInt32ToUInt16ExtremeResampler : ExtremeResamplerBase<uint, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class UInt32ToByteExtremeResampler : ExtremeResamplerBase<uint, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class UInt32ToSByteExtremeResampler : ExtremeResamplerBase<uint, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The long run. Int64ToInt64ExtremeResampler pairs long with itself.
/// </summary>
internal class Int64ToDoubleExtremeResampler : ExtremeResamplerBase<long, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class Int64ToSingleExtremeResampler : ExtremeResamplerBase<long, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class Int64ToInt32ExtremeResampler : ExtremeResamplerBase<long, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class Int64ToUInt32ExtremeResampler : ExtremeResamplerBase<long, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class Int64ToInt64ExtremeResampler : ExtremeResamplerBase<long, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class Int64ToUInt64ExtremeResampler : ExtremeResamplerBase<long, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class Int64ToInt16ExtremeResampler : ExtremeResamplerBase<long, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class Int64ToUInt16ExtremeResampler : ExtremeResamplerBase<long, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class Int64ToByteExtremeResampler : ExtremeResamplerBase<long, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class Int64ToSByteExtremeResampler : ExtremeResamplerBase<long, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The ulong run.
/// </summary>
internal class UInt64ToDoubleExtremeResampler : ExtremeResamplerBase<ulong, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class UInt64ToSingleExtremeResampler : ExtremeResamplerBase<ulong, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class UInt64ToInt32ExtremeResampler : ExtremeResamplerBase<ulong, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class UInt64ToUInt32ExtremeResampler : ExtremeResamplerBase<ulong, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class UInt64ToInt64ExtremeResampler : ExtremeResamplerBase<ulong, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class UInt64ToUInt64ExtremeResampler : ExtremeResamplerBase<ulong, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class UInt64ToInt16ExtremeResampler : ExtremeResamplerBase<ulong, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class UInt64ToUInt16ExtremeResampler : ExtremeResamplerBase<ulong, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class UInt64ToByteExtremeResampler : ExtremeResamplerBase<ulong, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class UInt64ToSByteExtremeResampler : ExtremeResamplerBase<ulong, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The short run.
/// </summary>
internal class Int16ToDoubleExtremeResampler : ExtremeResamplerBase<short, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class Int16ToSingleExtremeResampler : ExtremeResamplerBase<short, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class Int16ToInt32ExtremeResampler : ExtremeResamplerBase<short, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class Int16ToUInt32ExtremeResampler : ExtremeResamplerBase<short, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class Int16ToInt64ExtremeResampler : ExtremeResamplerBase<short, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class Int16ToUInt64ExtremeResampler : ExtremeResamplerBase<short, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class Int16ToInt16ExtremeResampler : ExtremeResamplerBase<short, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class Int16ToUInt16ExtremeResampler : ExtremeResamplerBase<short, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class Int16ToByteExtremeResampler : ExtremeResamplerBase<short, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class Int16ToSByteExtremeResampler : ExtremeResamplerBase<short, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The ushort run.
/// </summary>
internal class UInt16ToDoubleExtremeResampler : ExtremeResamplerBase<ushort, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class UInt16ToSingleExtremeResampler : ExtremeResamplerBase<ushort, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class UInt16ToInt32ExtremeResampler : ExtremeResamplerBase<ushort, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class UInt16ToUInt32ExtremeResampler : ExtremeResamplerBase<ushort, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class UInt16ToInt64ExtremeResampler : ExtremeResamplerBase<ushort, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class UInt16ToUInt64ExtremeResampler : ExtremeResamplerBase<ushort, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class UInt16ToInt16ExtremeResampler : ExtremeResamplerBase<ushort, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class UInt16ToUInt16ExtremeResampler : ExtremeResamplerBase<ushort, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class UInt16ToByteExtremeResampler : ExtremeResamplerBase<ushort, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class UInt16ToSByteExtremeResampler : ExtremeResamplerBase<ushort, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The byte run. ByteToByteExtremeResampler pairs byte with itself and holds ByteResampler.
/// </summary>
internal class ByteToDoubleExtremeResampler : ExtremeResamplerBase<byte, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class ByteToSingleExtremeResampler : ExtremeResamplerBase<byte, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class ByteToInt32ExtremeResampler : ExtremeResamplerBase<byte, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class ByteToUInt32ExtremeResampler : ExtremeResamplerBase<byte, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

internal class ByteToInt64ExtremeResampler : ExtremeResamplerBase<byte, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class ByteToUInt64ExtremeResampler : ExtremeResamplerBase<byte, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class ByteToInt16ExtremeResampler : ExtremeResamplerBase<byte, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class ByteToUInt16ExtremeResampler : ExtremeResamplerBase<byte, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class ByteToByteExtremeResampler : ExtremeResamplerBase<byte, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

internal class ByteToSByteExtremeResampler : ExtremeResamplerBase<byte, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// Starts the later block's sbyte run. Its first three classes keep plain names because the earlier
/// block has no sbyte class with a double, float or int second argument. The remaining seven need
/// the 2 suffix.
/// </summary>
internal class SByteToDoubleExtremeResampler : ExtremeResamplerBase<sbyte, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class SByteToSingleExtremeResampler : ExtremeResamplerBase<sbyte, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

internal class SByteToInt32ExtremeResampler : ExtremeResamplerBase<sbyte, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

/// <summary>
/// Needs the 2 suffix because SByteToUInt32ExtremeResampler already closes the same sbyte and uint
/// pair with UIntResampleHandle. The two are separate types, and both can be assigned to
/// ExtremeResamplerBase&lt;sbyte, uint&gt;.
/// </summary>
internal class SByteToUInt32ExtremeResampler2 : ExtremeResamplerBase<sbyte, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

/// <summary>
/// Twin of SByteToInt64ExtremeResampler; Int64Resampler here replaces LongLongResampler2.
/// </summary>
internal class SByteToInt64ExtremeResampler2 : ExtremeResamplerBase<sbyte, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

/// <summary>
/// Twin of SByteToUInt64ExtremeResampler; UInt64Resampler here replaces ULongLongResampler.
/// </summary>
internal class SByteToUInt64ExtremeResampler2 : ExtremeResamplerBase<sbyte, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

/// <summary>
/// Twin of SByteToInt16ExtremeResampler; Int16Resampler here replaces ShortResampleHandle.
/// </summary>
internal class SByteToInt16ExtremeResampler2 : ExtremeResamplerBase<sbyte, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

/// <summary>
/// Twin of SByteToUInt16ExtremeResampler; UInt16Resampler here replaces UShortResampleHandle.
/// </summary>
internal class SByteToUInt16ExtremeResampler2 : ExtremeResamplerBase<sbyte, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

/// <summary>
/// Twin of SByteToByteExtremeResampler; ByteResampler here replaces ByteResampleHandle.
/// </summary>
internal class SByteToByteExtremeResampler2 : ExtremeResamplerBase<sbyte, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

/// <summary>
/// Twin of SByteToSByteExtremeResampler; NativeHandleOwner2 here replaces SByteResampleHandle.
/// </summary>
internal class SByteToSByteExtremeResampler2 : ExtremeResamplerBase<sbyte, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The Variant suffix marks the later block's DateTime run, because the plain DateTime names belong
/// to the earlier run. Each class here holds the later block's selector for its second type.
/// </summary>
internal class DateTimeToDoubleExtremeResamplerVariant : ExtremeResamplerBase<DateTime, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class DateTimeToSingleExtremeResamplerVariant : ExtremeResamplerBase<DateTime, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

/// <summary>
/// Int32Resampler here, against IntResampleHandle in DateTimeToInt32ExtremeResampler.
/// </summary>
internal class DateTimeToInt32ExtremeResamplerVariant : ExtremeResamplerBase<DateTime, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class DateTimeToUInt32ExtremeResamplerVariant : ExtremeResamplerBase<DateTime, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

/// <summary>
/// Int64Resampler here, against LongLongResampler2 in DateTimeToInt64ExtremeResampler.
/// </summary>
internal class DateTimeToInt64ExtremeResamplerVariant : ExtremeResamplerBase<DateTime, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class DateTimeToUInt64ExtremeResamplerVariant : ExtremeResamplerBase<DateTime, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

internal class DateTimeToInt16ExtremeResamplerVariant : ExtremeResamplerBase<DateTime, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class DateTimeToUInt16ExtremeResamplerVariant : ExtremeResamplerBase<DateTime, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

internal class DateTimeToByteExtremeResamplerVariant : ExtremeResamplerBase<DateTime, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

/// <summary>
/// Ends the DateTime Variant run, holding the same NativeHandleOwner2 as every other sbyte second
/// argument in this block.
/// </summary>
internal class DateTimeToSByteExtremeResamplerVariant : ExtremeResamplerBase<DateTime, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}

/// <summary>
/// The TimeSpan Variant run takes its suffix for the same reason as the DateTime one, and each
/// class twins the earlier TimeSpan class of the same second type.
/// </summary>
internal class TimeSpanToDoubleExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, double>
{
    private readonly DoubleResampleHandle _valueSelector = new DoubleResampleHandle();
}

internal class TimeSpanToSingleExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, float>
{
    private readonly FloatResampleHandle _valueSelector = new FloatResampleHandle();
}

/// <summary>
/// Int32Resampler here, against IntResampleHandle in TimeSpanToInt32ExtremeResampler.
/// </summary>
internal class TimeSpanToInt32ExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, int>
{
    private readonly Int32Resampler _valueSelector = new Int32Resampler();
}

internal class TimeSpanToUInt32ExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, uint>
{
    private readonly UInt32Resampler _valueSelector = new UInt32Resampler();
}

/// <summary>
/// Int64Resampler here, against LongLongResampler2 in TimeSpanToInt64ExtremeResampler.
/// </summary>
internal class TimeSpanToInt64ExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, long>
{
    private readonly Int64Resampler _valueSelector = new Int64Resampler();
}

internal class TimeSpanToUInt64ExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, ulong>
{
    private readonly UInt64Resampler _valueSelector = new UInt64Resampler();
}

/// <summary>
/// Int16Resampler here, against ShortResampleHandle in TimeSpanToInt16ExtremeResampler.
/// </summary>
internal class TimeSpanToInt16ExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, short>
{
    private readonly Int16Resampler _valueSelector = new Int16Resampler();
}

internal class TimeSpanToUInt16ExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, ushort>
{
    private readonly UInt16Resampler _valueSelector = new UInt16Resampler();
}

/// <summary>
/// ByteResampler here, against ByteResampleHandle in TimeSpanToByteExtremeResampler.
/// </summary>
internal class TimeSpanToByteExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, byte>
{
    private readonly ByteResampler _valueSelector = new ByteResampler();
}

/// <summary>
/// Final class. It twins TimeSpanToSByteExtremeResampler and differs only in holding
/// NativeHandleOwner2 instead of SByteResampleHandle.
/// </summary>
internal class TimeSpanToSByteExtremeResamplerVariant : ExtremeResamplerBase<TimeSpan, sbyte>
{
    private readonly NativeHandleOwner2 _valueSelector = new NativeHandleOwner2();
}
