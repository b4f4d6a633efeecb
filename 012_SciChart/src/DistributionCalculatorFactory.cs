using System;
using SciChart.Charting.Model.DataSeries;

internal static class DistributionCalculatorFactory
{
    internal static IDataDistributionCalculator<T, TX> CreateCalculator<T, TX>(bool estimateBounds)
        where T : IComparable
        where TX : IComparable
    {
        bool isDateTypeValue = (typeof(TX) == typeof(DateTime));
        bool isTimeSpanXVallue = (typeof(TX) == typeof(TimeSpan));
        if (isDateTypeValue || isTimeSpanXVallue)
        {
            throw new NotSupportedException(string.Format(StringResources.GetString(50183), typeof(TX)));
        }

        #region typeof(T) == typeof(decimal)
        if (typeof(T) == typeof(decimal))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalUlongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(double)
        if (typeof(T) == typeof(double))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(float)
        if (typeof(T) == typeof(float))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatByteSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(int)
        if (typeof(T) == typeof(int))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntULongCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(uint)
        if (typeof(T) == typeof(uint))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntDecimalCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UintShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(long)
        if (typeof(T) == typeof(long))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(ulong)
        if (typeof(T) == typeof(ulong))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongFloatDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new UnsignedLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ULongByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongSbyteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(short)
        if (typeof(T) == typeof(short))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortFloatSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(ushort)
        if (typeof(T) == typeof(ushort))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new UshortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte))
            {
                return (IDataDistributionCalculator<T, TX>)(object)(new UShortSByteDistributionCalculator(estimateBounds));
            }
        }
        #endregion

        #region typeof(T) == typeof(byte)
        if (typeof(T) == typeof(byte))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteUlongSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteUshortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteSByteDataDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(sbyte)
        if (typeof(T) == typeof(sbyte))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteUShortSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(DateTime)
        if (typeof(T) == typeof(DateTime))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeUintDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(TimeSpan)
        if (typeof(T) == typeof(TimeSpan))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanULongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanUShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        throw new NotSupportedException(string.Format("The DataDistributionCalculator for Generic Type X: {0} not implemented", typeof(T)));
    }
}
