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
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new DecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new DecimalSeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new DecimalXDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new DecimalXDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new NumericDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new DecimalUlongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new DecimalShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new DecimalSeriesDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new DecimalByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new DecimalDistributionCalculator2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(double)
        if (typeof(T) == typeof(double))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new SeriesSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new SeriesSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new DataDistributionTracker(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new XyDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new DistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new XySeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new SortedSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new DistributionSpacingTracker(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new DoubleByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new SByteDataDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(float)
        if (typeof(T) == typeof(float))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new DistributionTracker(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SortedDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new DataDistributionTracker2(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new DistributionStatsCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new FloatShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SeriesSpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new FloatByteSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(int)
        if (typeof(T) == typeof(int))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new SeriesStatsCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new IntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new SpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new IntULongCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new SpacingAwareCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new DistributionTracker2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(uint)
        if (typeof(T) == typeof(uint))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new UIntDecimalCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new UIntXDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new UIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new SeriesSpacingCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new UintShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SortedDataDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new XSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new SeriesSpacingCalculator5(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(long)
        if (typeof(T) == typeof(long))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new SeriesSpacingCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new DistributionTracker3(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new SortedSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator7(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SortedSpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new LongDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new SpacingAnalyzer(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator7(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new SortedSpacingCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator8(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(ulong)
        if (typeof(T) == typeof(ulong))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator9(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new UlongSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new UlongFloatDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new UlongIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new UnsignedDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator8(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new UnsignedLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator10(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator11(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new UlongSbyteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(short)
        if (typeof(T) == typeof(short))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new ShortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new ShortDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new ShortFloatSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new DataDistributionTracker3(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator9(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new DistributionTracker4(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new ShortDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new DistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new SortedSpacingCalculator5(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(ushort)
        if (typeof(T) == typeof(ushort))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new UshortDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new XSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new UShortFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new UShortIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator12(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new DataDistributionTracker4(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator13(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new UShortDataDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new UShortDataDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator10(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte))
            {
                return (IDataDistributionCalculator<T, TX>)(new SpacingCalculator2(estimateBounds));
            }
        }
        #endregion

        #region typeof(T) == typeof(byte)
        if (typeof(T) == typeof(byte))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new SpacingCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new ByteDoubleDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionCalculator14(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new DataDistributionTracker5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator11(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new SortedSpacingCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new ByteUlongSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new SeriesDistributionTracker(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new ByteUshortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new ByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new ByteSByteDataDistributionCalculator(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(sbyte)
        if (typeof(T) == typeof(sbyte))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new SByteDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new SByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new SByteFloatDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new SByteIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new SByteUIntDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new SByteLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new DistributionStatsCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new SByteShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SByteUShortSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new SpacingDistributionCalculator12(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new SByteDataDistributionCalculator2(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(DateTime)
        if (typeof(T) == typeof(DateTime))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeDecimalDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new DateSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new DataSpacingCalculator7(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeUintDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeLongDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeShortDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new SpacingTracker(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeByteDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new DateTimeDistributionCalculator3(estimateBounds)); }
        }
        #endregion

        #region typeof(T) == typeof(TimeSpan)
        if (typeof(T) == typeof(TimeSpan))
        {
            if (typeof(TX) == typeof(decimal)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(double)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanSpacingCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(float)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(Int32)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanDistributionCalculator3(estimateBounds)); }
            if (typeof(TX) == typeof(UInt32)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanDistributionCalculator4(estimateBounds)); }
            if (typeof(TX) == typeof(Int64)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanDistributionCalculator5(estimateBounds)); }
            if (typeof(TX) == typeof(UInt64)) { return (IDataDistributionCalculator<T, TX>)(new TimeSeriesDistributionCalculator(estimateBounds)); }
            if (typeof(TX) == typeof(Int16)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanDistributionCalculator6(estimateBounds)); }
            if (typeof(TX) == typeof(UInt16)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanSpacingCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(byte)) { return (IDataDistributionCalculator<T, TX>)(new TimeSeriesDistributionCalculator2(estimateBounds)); }
            if (typeof(TX) == typeof(sbyte)) { return (IDataDistributionCalculator<T, TX>)(new TimeSpanSByteDistributionCalculator(estimateBounds)); }
        }
        #endregion

        throw new NotSupportedException(string.Format("The DataDistributionCalculator for Generic Type X: {0} not implemented", typeof(T)));
    }
}
