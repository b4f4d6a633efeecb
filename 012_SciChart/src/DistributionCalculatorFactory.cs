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
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalSeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalXDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalXDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new NumericDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalUlongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalSeriesDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DecimalDistributionCalculator2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(double)
        if (typeof(T) == typeof(double))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataDistributionTracker(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new XyDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new XySeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionSpacingTracker(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DoubleByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteDataDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(float)
        if (typeof(T) == typeof(float))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionTracker(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataDistributionTracker2(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionStatsCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesSpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new FloatByteSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(int)
        if (typeof(T) == typeof(int))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesStatsCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new IntULongCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingAwareCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionTracker2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(uint)
        if (typeof(T) == typeof(uint))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntDecimalCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntXDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesSpacingCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UintShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedDataDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new XSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesSpacingCalculator5(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(long)
        if (typeof(T) == typeof(long))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesSpacingCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionTracker3(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator7(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedSpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new LongDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingAnalyzer(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator7(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedSpacingCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator8(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(ulong)
        if (typeof(T) == typeof(ulong))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator9(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongFloatDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UnsignedDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator8(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new UnsignedLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator10(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator11(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new UlongSbyteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(short)
        if (typeof(T) == typeof(short))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortFloatSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataDistributionTracker3(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator9(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionTracker4(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ShortDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedSpacingCalculator5(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(ushort)
        if (typeof(T) == typeof(ushort))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new UshortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new XSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator12(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataDistributionTracker4(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator13(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new UShortDataDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator10(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte))
            {
                return (IDataDistributionCalculator<T, TX>)(object)(new SpacingCalculator2(estimateBounds));
            }
        }
        #endregion

        #region typeof(T) == typeof(byte)
        if (typeof(T) == typeof(byte))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionCalculator14(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataDistributionTracker5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator11(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SortedSpacingCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteUlongSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SeriesDistributionTracker(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteUshortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new ByteSByteDataDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(sbyte)
        if (typeof(T) == typeof(sbyte))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DistributionStatsCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteUShortSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingDistributionCalculator12(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new SByteDataDistributionCalculator2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(DateTime)
        if (typeof(T) == typeof(DateTime))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new DataSpacingCalculator7(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeUintDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new SpacingTracker(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new DateTimeDistributionCalculator3(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(TimeSpan)
        if (typeof(T) == typeof(TimeSpan))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDistributionCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDistributionCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDistributionCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanDistributionCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSeriesDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(object)(new TimeSpanSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        throw new NotSupportedException(string.Format("The DataDistributionCalculator for Generic Type X: {0} not implemented", typeof(T)));
    }
}
