/*
 * Declares one concrete resampler class for each pairing of an X element type with a Y element
 * type. Each class derives from ExtremeResamplerBase<TX, TY> with both type arguments fixed. Its
 * only added member is a private readonly resampler field, created with each instance, whose class
 * depends only on the Y type: the same Y type gets the same resampler class whatever the X type.
 * The X types run double, float, int, uint, long, ulong, short, ushort, byte and sbyte. Each has
 * ten Y types in that order, except sbyte, which is paired here only with double, float and int.
 */
using SciChart.Data.Numerics.PointResamplers;

/// <summary>
/// The double X group has ten classes; for double Y the field is DoubleResampler2. The
/// Y-to-resampler mapping laid out in this group repeats unchanged in every later group.
/// </summary>
internal class ExtremeResamplerDoubleDouble : ExtremeResamplerBase<double, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

/// <summary>
/// float Y takes FloatResampler2 here and in every other X group.
/// </summary>
internal class ExtremeResamplerDoubleFloat : ExtremeResamplerBase<double, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

/// <summary>
/// int Y takes IntResampleHandle. The field initializer runs for each new instance, so every
/// resampler object gets its own IntResampleHandle, never shared with another instance.
/// </summary>
internal class ExtremeResamplerDoubleInt : ExtremeResamplerBase<double, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

/// <summary>
/// uint Y takes UIntResampleHandle, a different class from the one used for int Y.
/// </summary>
internal class ExtremeResamplerDoubleUint : ExtremeResamplerBase<double, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

/// <summary>
/// long Y takes LongLongResampler2, while ulong Y in the next class takes ULongLongResampler. These
/// are separate classes, so signed and unsigned 64-bit Y data never share a resampler type.
/// </summary>
internal class ExtremeResamplerDoubleLong : ExtremeResamplerBase<double, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

internal class ExtremeResamplerDoubleUlong : ExtremeResamplerBase<double, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

/// <summary>
/// short Y takes ShortResampleHandle, and ushort Y in the next class takes UShortResampleHandle.
/// </summary>
internal class ExtremeResamplerDoubleShort : ExtremeResamplerBase<double, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerDoubleUshort : ExtremeResamplerBase<double, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

/// <summary>
/// byte Y takes ByteResampleHandle.
/// </summary>
internal class ExtremeResamplerDoubleByte : ExtremeResamplerBase<double, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

/// <summary>
/// sbyte Y takes SByteResampleHandle and closes the double X group; the next group starts again at
/// double Y.
/// </summary>
internal class ExtremeResamplerDoubleSbyte : ExtremeResamplerBase<double, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The float X group: only the first type argument differs from the double X group, so each field
/// here matches the double X class with the same Y type.
/// </summary>
internal class ExtremeResamplerFloatDouble : ExtremeResamplerBase<float, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerFloatFloat : ExtremeResamplerBase<float, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerFloatInt : ExtremeResamplerBase<float, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerFloatUint : ExtremeResamplerBase<float, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

/// <summary>
/// As in every group, long Y here takes LongLongResampler2, whatever the X type is.
/// </summary>
internal class ExtremeResamplerFloatLong : ExtremeResamplerBase<float, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

internal class ExtremeResamplerFloatUlong : ExtremeResamplerBase<float, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerFloatShort : ExtremeResamplerBase<float, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerFloatUshort : ExtremeResamplerBase<float, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerFloatByte : ExtremeResamplerBase<float, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

/// <summary>
/// sbyte Y closes the float X group, taking SByteResampleHandle.
/// </summary>
internal class ExtremeResamplerFloatSbyte : ExtremeResamplerBase<float, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The int X group: once the X type is fixed, choosing a class fixes the Y type and, through it,
/// the resampler class.
/// </summary>
internal class ExtremeResamplerIntDouble : ExtremeResamplerBase<int, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerIntFloat : ExtremeResamplerBase<int, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerIntInt : ExtremeResamplerBase<int, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerIntUint : ExtremeResamplerBase<int, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

internal class ExtremeResamplerIntLong : ExtremeResamplerBase<int, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

/// <summary>
/// ulong Y takes ULongLongResampler, the only 64-bit Y field whose class name has no trailing 2.
/// </summary>
internal class ExtremeResamplerIntUlong : ExtremeResamplerBase<int, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerIntShort : ExtremeResamplerBase<int, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerIntUshort : ExtremeResamplerBase<int, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerIntByte : ExtremeResamplerBase<int, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerIntSbyte : ExtremeResamplerBase<int, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The uint X group, with the same ten Y types in the same order.
/// </summary>
internal class ExtremeResamplerUintDouble : ExtremeResamplerBase<uint, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerUintFloat : ExtremeResamplerBase<uint, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerUintInt : ExtremeResamplerBase<uint, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerUintUint : ExtremeResamplerBase<uint, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

internal class ExtremeResamplerUintLong : ExtremeResamplerBase<uint, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

/// <summary>
/// uint X with ulong Y: both type arguments are unsigned, but the field still follows the Y type
/// alone.
/// </summary>
internal class ExtremeResamplerUintUlong : ExtremeResamplerBase<uint, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerUintShort : ExtremeResamplerBase<uint, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerUintUshort : ExtremeResamplerBase<uint, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerUintByte : ExtremeResamplerBase<uint, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerUintSbyte : ExtremeResamplerBase<uint, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The long X group: 64-bit X values pair with every Y type, just as the narrower X types do.
/// </summary>
internal class ExtremeResamplerLongDouble : ExtremeResamplerBase<long, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerLongFloat : ExtremeResamplerBase<long, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerLongInt : ExtremeResamplerBase<long, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerLongUint : ExtremeResamplerBase<long, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

/// <summary>
/// long X with long Y, the same LongLongResampler2 that long Y takes under every other X type.
/// </summary>
internal class ExtremeResamplerLongLong : ExtremeResamplerBase<long, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

internal class ExtremeResamplerLongUlong : ExtremeResamplerBase<long, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerLongShort : ExtremeResamplerBase<long, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerLongUshort : ExtremeResamplerBase<long, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerLongByte : ExtremeResamplerBase<long, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerLongSbyte : ExtremeResamplerBase<long, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The ulong X group, again ten classes following the common Y order.
/// </summary>
internal class ExtremeResamplerUlongDouble : ExtremeResamplerBase<ulong, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerUlongFloat : ExtremeResamplerBase<ulong, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerUlongInt : ExtremeResamplerBase<ulong, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerUlongUint : ExtremeResamplerBase<ulong, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

internal class ExtremeResamplerUlongLong : ExtremeResamplerBase<ulong, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

/// <summary>
/// ulong X with ulong Y takes ULongLongResampler, matching the Y-only rule.
/// </summary>
internal class ExtremeResamplerUlongUlong : ExtremeResamplerBase<ulong, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerUlongShort : ExtremeResamplerBase<ulong, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerUlongUshort : ExtremeResamplerBase<ulong, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerUlongByte : ExtremeResamplerBase<ulong, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerUlongSbyte : ExtremeResamplerBase<ulong, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The short X group, pairing 16-bit signed X values with each Y type.
/// </summary>
internal class ExtremeResamplerShortDouble : ExtremeResamplerBase<short, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerShortFloat : ExtremeResamplerBase<short, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerShortInt : ExtremeResamplerBase<short, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerShortUint : ExtremeResamplerBase<short, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

internal class ExtremeResamplerShortLong : ExtremeResamplerBase<short, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

internal class ExtremeResamplerShortUlong : ExtremeResamplerBase<short, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

/// <summary>
/// short X with short Y takes ShortResampleHandle.
/// </summary>
internal class ExtremeResamplerShortShort : ExtremeResamplerBase<short, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerShortUshort : ExtremeResamplerBase<short, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerShortByte : ExtremeResamplerBase<short, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerShortSbyte : ExtremeResamplerBase<short, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The ushort X group, with the same ten Y pairings.
/// </summary>
internal class ExtremeResamplerUshortDouble : ExtremeResamplerBase<ushort, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerUshortFloat : ExtremeResamplerBase<ushort, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerUshortInt : ExtremeResamplerBase<ushort, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerUshortUint : ExtremeResamplerBase<ushort, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

internal class ExtremeResamplerUshortLong : ExtremeResamplerBase<ushort, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

internal class ExtremeResamplerUshortUlong : ExtremeResamplerBase<ushort, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerUshortShort : ExtremeResamplerBase<ushort, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

/// <summary>
/// ushort X with ushort Y takes UShortResampleHandle, the class every ushort Y pairing uses.
/// </summary>
internal class ExtremeResamplerUshortUshort : ExtremeResamplerBase<ushort, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

internal class ExtremeResamplerUshortByte : ExtremeResamplerBase<ushort, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerUshortSbyte : ExtremeResamplerBase<ushort, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The byte X group, with ten Y pairings in the usual order.
/// </summary>
internal class ExtremeResamplerByteDouble : ExtremeResamplerBase<byte, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerByteFloat : ExtremeResamplerBase<byte, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

internal class ExtremeResamplerByteInt : ExtremeResamplerBase<byte, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}

internal class ExtremeResamplerByteUint : ExtremeResamplerBase<byte, uint>
{
    private readonly UIntResampleHandle _resampler = new UIntResampleHandle();
}

internal class ExtremeResamplerByteLong : ExtremeResamplerBase<byte, long>
{
    private readonly LongLongResampler2 _resampler = new LongLongResampler2();
}

internal class ExtremeResamplerByteUlong : ExtremeResamplerBase<byte, ulong>
{
    private readonly ULongLongResampler _resampler = new ULongLongResampler();
}

internal class ExtremeResamplerByteShort : ExtremeResamplerBase<byte, short>
{
    private readonly ShortResampleHandle _resampler = new ShortResampleHandle();
}

internal class ExtremeResamplerByteUshort : ExtremeResamplerBase<byte, ushort>
{
    private readonly UShortResampleHandle _resampler = new UShortResampleHandle();
}

/// <summary>
/// byte X with byte Y takes ByteResampleHandle.
/// </summary>
internal class ExtremeResamplerByteByte : ExtremeResamplerBase<byte, byte>
{
    private readonly ByteResampleHandle _resampler = new ByteResampleHandle();
}

internal class ExtremeResamplerByteSbyte : ExtremeResamplerBase<byte, sbyte>
{
    private readonly SByteResampleHandle _resampler = new SByteResampleHandle();
}

/// <summary>
/// The sbyte X group; this file pairs it only with double, float and int Y.
/// </summary>
internal class ExtremeResamplerSbyteDouble : ExtremeResamplerBase<sbyte, double>
{
    private readonly DoubleResampler2 _resampler = new DoubleResampler2();
}

internal class ExtremeResamplerSbyteFloat : ExtremeResamplerBase<sbyte, float>
{
    private readonly FloatResampler2 _resampler = new FloatResampler2();
}

/// <summary>
/// sbyte X with int Y is the last pairing here and takes IntResampleHandle, like every int Y class.
/// </summary>
internal class ExtremeResamplerSbyteInt : ExtremeResamplerBase<sbyte, int>
{
    private readonly IntResampleHandle _resampler = new IntResampleHandle();
}
