/*
 * Declares one concrete uniform resampler for each element type, each deriving from
 * UniformExtremeResamplerBase<T>, whose single type argument is the element type. Each of the ten
 * element types appears twice: once as a primary class and once with a Secondary suffix. The two
 * share the same base type but hold resamplers from different class families. The only member each
 * class adds is a private readonly resampler field, created with each instance.
 */
using SciChart.Data.Numerics.PointResamplers;

/// <summary>
/// The primary set runs double, float, int, uint, long, ulong, short, ushort, byte and sbyte, and
/// double takes DoubleResampler.
/// </summary>
internal class UniformExtremeResamplerDouble : UniformExtremeResamplerBase<double>
{
    private readonly DoubleResampler _resampler = new DoubleResampler();
}

internal class UniformExtremeResamplerFloat : UniformExtremeResamplerBase<float>
{
    private readonly FloatResampler _resampler = new FloatResampler();
}

internal class UniformExtremeResamplerInt : UniformExtremeResamplerBase<int>
{
    private readonly IntResampler _resampler = new IntResampler();
}

/// <summary>
/// uint takes UnsignedIntResampler; the unsigned types in this set use classes whose names begin
/// with Unsigned.
/// </summary>
internal class UniformExtremeResamplerUint : UniformExtremeResamplerBase<uint>
{
    private readonly UnsignedIntResampler _resampler = new UnsignedIntResampler();
}

internal class UniformExtremeResamplerLong : UniformExtremeResamplerBase<long>
{
    private readonly LongLongResampler _resampler = new LongLongResampler();
}

internal class UniformExtremeResamplerUlong : UniformExtremeResamplerBase<ulong>
{
    private readonly UnsignedLongLongResampler _resampler = new UnsignedLongLongResampler();
}

internal class UniformExtremeResamplerShort : UniformExtremeResamplerBase<short>
{
    private readonly ShortResampler _resampler = new ShortResampler();
}

internal class UniformExtremeResamplerUshort : UniformExtremeResamplerBase<ushort>
{
    private readonly UnsignedShortResampler _resampler = new UnsignedShortResampler();
}

/// <summary>
/// byte takes UnsignedCharResampler, and sbyte in the next class takes SignedCharResampler.
/// </summary>
internal class UniformExtremeResamplerByte : UniformExtremeResamplerBase<byte>
{
    private readonly UnsignedCharResampler _resampler = new UnsignedCharResampler();
}

internal class UniformExtremeResamplerSbyte : UniformExtremeResamplerBase<sbyte>
{
    private readonly SignedCharResampler _resampler = new SignedCharResampler();
}

/// <summary>
/// The Secondary set starts here, in the same type order as the primary set; double takes
/// ResamplerDouble.
/// </summary>
internal class UniformExtremeResamplerDoubleSecondary : UniformExtremeResamplerBase<double>
{
    private readonly ResamplerDouble _resampler = new ResamplerDouble();
}

internal class UniformExtremeResamplerFloatSecondary : UniformExtremeResamplerBase<float>
{
    private readonly ResamplerFloat _resampler = new ResamplerFloat();
}

internal class UniformExtremeResamplerIntSecondary : UniformExtremeResamplerBase<int>
{
    private readonly ResamplerInt _resampler = new ResamplerInt();
}

internal class UniformExtremeResamplerUintSecondary : UniformExtremeResamplerBase<uint>
{
    private readonly ResamplerUInt _resampler = new ResamplerUInt();
}

internal class UniformExtremeResamplerLongSecondary : UniformExtremeResamplerBase<long>
{
    private readonly ResamplerLongLong _resampler = new ResamplerLongLong();
}

internal class UniformExtremeResamplerUlongSecondary : UniformExtremeResamplerBase<ulong>
{
    private readonly ResamplerULongLong _resampler = new ResamplerULongLong();
}

internal class UniformExtremeResamplerShortSecondary : UniformExtremeResamplerBase<short>
{
    private readonly ResamplerShort _resampler = new ResamplerShort();
}

/// <summary>
/// ushort, byte and sbyte leave the Resampler-prefix pattern of this set, taking UShortResampler,
/// UCharResampler and SCharResampler.
/// </summary>
internal class UniformExtremeResamplerUshortSecondary : UniformExtremeResamplerBase<ushort>
{
    private readonly UShortResampler _resampler = new UShortResampler();
}

internal class UniformExtremeResamplerByteSecondary : UniformExtremeResamplerBase<byte>
{
    private readonly UCharResampler _resampler = new UCharResampler();
}

internal class UniformExtremeResamplerSbyteSecondary : UniformExtremeResamplerBase<sbyte>
{
    private readonly SCharResampler _resampler = new SCharResampler();
}
