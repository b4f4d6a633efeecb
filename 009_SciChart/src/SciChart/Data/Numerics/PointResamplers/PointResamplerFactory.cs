/*
 * Picks a point resampler for a chart series by the runtime types of its X and Y values and holds
 * the double/double reducer that shrinks visible data to about two points per viewport pixel. A
 * static constructor fills two lookup tables once, one keyed by X type then Y type and one keyed
 * by Y type only. The two public getters read those tables and return shared instances, so every
 * caller asking for the same type pair gets the same object. DoubleResampler.Execute clears the
 * output series, then either copies points unchanged or resolves Auto into a concrete mode and
 * hands the visible index range to one reducer.
 */
using System;
using System.Collections.Generic;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    [Obsolete("The PointResamplerFactory is now obsolete, having been replaced with the ExtremeResamplersFactory. Using this class may result in slower or incorrect behaviour in SciChart", false)]
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DoubleResampler
            : PointResamplerBase<double, double>
        {
            /// <summary>
            /// Takes the visible index range and viewport width from resamplingParams and writes
            /// its result into pointSeries, which is emptied first. Auto is resolved only when
            /// resampling is needed; a series that needs no resampling is copied before Auto is
            /// looked at.
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange range = resamplingParams.PointRange;
                int width = resamplingParams.ViewportWidth;

                // Clearing happens before either branch, so both the straight copy and every
                // reducer start from an empty series and no points from an earlier call survive.
                pointSeries.Clear(false);

                // When ShouldResample says no, the points in the range are copied one to one and
                // the method returns, so no mode, including Auto, is resolved for this call.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, width))
                {
                    CopyPoints(
                        xValues,
                        yValues,
                        range,
                        resamplingParams.IsCategoryData,
                        pointSeries);

                    return;
                }
                else if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data uses indices as X, which are evenly spaced by definition, so
                    // it gets plain MinMax without checking the sorted or spacing flags.
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        // Sorted data picks MinMax if evenly spaced and MinMaxWithUnevenSpacing
                        // otherwise. For example, IsCategoryData false, IsSortedData true and
                        // IsEvenlySpacedData false resolves to MinMaxWithUnevenSpacing.
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }
                    else
                    {
                        // Unsorted, non-category data is not reduced: it falls to the None case
                        // below and is copied point by point.
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // A mode that matches no case adds nothing, so the series stays empty after the
                // clear above.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax both call ResampleMinMax; the trailing boolean,
                        // false here and true for MinOrMax, is the only difference between the two
                        // calls.
                        ResampleMinMax(
                            xValues,
                            yValues,
                            range,
                            width,
                            resamplingParams.IsCategoryData,
                            pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this reducer receives resamplingParams.VisibleRange in addition to
                        // the index range and width.
                        ResampleWithUnevenSpacing(
                            xValues,
                            yValues,
                            range,
                            width,
                            resamplingParams.IsCategoryData,
                            resamplingParams.VisibleRange,
                            pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(
                            xValues,
                            yValues,
                            range,
                            width,
                            resamplingParams.IsCategoryData,
                            pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(
                            xValues,
                            yValues,
                            range,
                            width,
                            resamplingParams.IsCategoryData,
                            pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(
                            xValues,
                            yValues,
                            range,
                            width,
                            resamplingParams.IsCategoryData,
                            pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(
                            xValues,
                            yValues,
                            range,
                            width,
                            resamplingParams.IsCategoryData,
                            pointSeries);
                        break;

                    case ResamplingMode.None:
                        {
                            // The category flag is passed as false here regardless of
                            // resamplingParams.IsCategoryData, unlike the early copy at the top of
                            // the method.
                            CopyPoints(
                                xValues,
                                yValues,
                                range,
                                false,
                                pointSeries);
                            break;
                        }
                }
            }

            /// <summary>
            /// Walks the range in consecutive groups of groupSize points and emits one point per
            /// completed group holding the group's largest Y. Example: range 0..9999 gives 10000
            /// points; width 500 gives 1000 samples, so groupSize is 10 and outputSize is 1000, and
            /// indices 0..9 produce the first output point, 10..19 the second, and so on.
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int availableRangeMax = pointRange.Max;
                int availableRangeMin = pointRange.Min;

                // Min and Max are both inclusive, hence the +1: a range of 5..9 holds 5 points.
                int availableRangeSize = availableRangeMax - availableRangeMin + 1;
                // Twice the pixel width is the target number of samples, so the group size is
                // roughly the number of source points per half pixel.
                int availableSamples = 2 * viewportWidth;
                int groupSize = availableRangeSize / availableSamples;
                int outputSize = availableRangeSize / groupSize;

                // Presizing to outputSize lets the series hold one point per group without growing
                // during the loop.
                pointSeries.Capacity = outputSize;
                // double.MinValue is the most negative finite double, so the first finite Y of
                // each group replaces it.
                double number = double.MinValue;
                int maxIndex = -1;

                // Y values are read through the list returned by ToUncheckedList, while X values
                // below are indexed on xValues directly.
                var yValuesList = yValues.ToUncheckedList();
                int groupCount = 0;

                for (int i = availableRangeMin; i <= availableRangeMax; i++)
                {
                    double currentY = yValuesList[i];

                    // Using <= rather than < makes a later equal value win, so among tied maxima
                    // maxIndex ends on the last one in the group.
                    if (number <= currentY)
                    {
                        maxIndex = i;
                        number = currentY;
                    }

                    // groupCount counts the points seen in the current group; the emit step below
                    // runs only when it reaches groupSize.
                    if (++groupCount < groupSize)
                    {
                        continue;
                    }

                    // For category data the index itself is the X coordinate; otherwise the X
                    // value at i, the index that closes the group, goes through ToXValue. The X
                    // therefore comes from the group's last index, while maxIndex records where
                    // the maximum was.
                    double x = isCategoryData ? i : ToXValue(xValues[i]);
                    // Stores the index of the maximum, the X coordinate and the maximum Y as one
                    // point.
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, number);
                    // Resetting number and groupCount starts the next group fresh; maxIndex is not
                    // reset and is overwritten by that group's first finite value.
                    number = double.MinValue;
                    groupCount = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax with the comparison reversed: each completed group of groupSize
            /// points yields one point holding its smallest Y. With a range of 0..3999 and width
            /// 200, samples is 400, groupSize is 10 and outputSize is 400.
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int availableRangeMax = pointRange.Max;
                int availableRangeMin = pointRange.Min;

                int availableRangeSize = availableRangeMax - availableRangeMin + 1;
                int availableSamples = 2*viewportWidth;
                int groupSize = availableRangeSize/availableSamples;
                int outputSize = availableRangeSize/groupSize;

                pointSeries.Capacity = outputSize;
                // double.MaxValue is the largest finite double, so the first finite Y of each
                // group replaces it.
                double number = double.MaxValue;
                int minIndex = -1;

                var yValuesList = yValues.ToUncheckedList();
                int groupCount = 0;

                for (int i = availableRangeMin; i <= availableRangeMax; i++)
                {
                    double currentY = yValuesList[i];

                    // Using >= makes a later equal value win, so minIndex ends on the last of any
                    // tied minima.
                    if (number >= currentY)
                    {
                        number = currentY;
                        minIndex = i;
                    }

                    if (++groupCount < groupSize)
                    {
                        continue;
                    }

                    // As in ResampleMax, X is taken at i, the closing index of the group, or is i
                    // itself for category data.
                    double x = isCategoryData ? i : ToXValue(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, number);
                    // Restores the sentinel and counter so the next group's minimum is found on
                    // its own points only.
                    number = double.MaxValue;
                    groupCount = 0;
                }
            }
        }

        /// <summary>
        /// Outer key is the X type, inner key the Y type. The static constructor fills it with 12 X
        /// types times 10 Y types, 120 entries in all; values are stored as object and cast back to
        /// IPointResampler&lt;TX, TY&gt; on lookup.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<Type, object>> pointResamplers;
        /// <summary>
        /// Keyed by Y type only and filled by CreateUniformResamplers with 10 entries; the static
        /// constructor assigns it before that method runs.
        /// </summary>
        private static Dictionary<Type, object> uniformPointResamplers;

        [Obsolete("The PointResamplerFactory is now obsolete, having been replaced with the ExtremeResamplersFactory. Using this class may result in slower or incorrect behaviour in SciChart", false)]
        public IPointResampler<TX, TY> GetPointResampler<TX, TY>()
            where TX : IComparable
            where TY : IComparable
        {
            IPointResampler<TX, TY> resampler;

            Type xType = typeof(TX);
            Type yType = typeof(TY);


            try
            {
                // Both indexers throw KeyNotFoundException for a type with no entry, and a stored
                // value of the wrong type would fail the cast.
                resampler = (IPointResampler<TX, TY>)pointResamplers[xType][yType];
            }
            catch (Exception)
            {
                // Any exception from the lookup or cast is replaced by an
                // InvalidOperationException whose message is formatted with both types. For
                // example, GetPointResampler<decimal, double>() misses the outer key and
                // GetPointResampler<double, DateTime>() misses the inner one; both end here.
                throw new InvalidOperationException(string.Format(ResourceStrings.GetString(38598), xType, yType));
            }

            // The returned object is the single instance held in the table, so it is shared by
            // every caller that asks for the same type pair.
            return resampler;
        }

        /// <summary>
        /// Needs uniformPointResamplers already assigned; Dictionary.Add throws on a duplicate key,
        /// so a second call on the same dictionary fails at its first line.
        /// </summary>
        private static void CreateUniformResamplers()
        {
            uniformPointResamplers.Add(typeof(double), new UniformDoubleResampler());
            uniformPointResamplers.Add(typeof(float), new UniformSingleResampler());
            uniformPointResamplers.Add(typeof(int), new UniformInt32Resampler());
            uniformPointResamplers.Add(typeof(uint), new UniformUInt32Resampler());
            uniformPointResamplers.Add(typeof(long), new UniformInt64Resampler());
            uniformPointResamplers.Add(typeof(ulong), new UniformUInt64Resampler());
            uniformPointResamplers.Add(typeof(short), new UniformInt16Resampler());
            uniformPointResamplers.Add(typeof(ushort), new UniformUInt16Resampler());
            uniformPointResamplers.Add(typeof(byte), new UniformByteResampler());
            uniformPointResamplers.Add(typeof(sbyte), new UniformSByteResampler());
        }

        /// <summary>
        /// Resolves by Y type alone from the uniform table and returns the shared instance held
        /// there.
        /// </summary>
        public IUniformPointResampler<TY> GetUniformPointResampler<TY>()
            where TY : IComparable
        {
            IUniformPointResampler<TY> resampler;

            Type yType = typeof(TY);

            try
            {
                resampler = (IUniformPointResampler<TY>)uniformPointResamplers[yType];
            }
            catch
            {
                // The bare catch turns any failed lookup or cast into an InvalidOperationException
                // naming the Y type; for example GetUniformPointResampler<DateTime>() has no entry
                // and ends here.
                throw new InvalidOperationException(string.Format(ResourceStrings.GetString(38512), yType));
            }

            return resampler;
        }

        /// <summary>
        /// Runs once before the class is first used and builds both tables. Dictionary.Add throws
        /// on duplicate keys, so each X type may be registered once and each inner table may list
        /// each Y type once; an exception here leaves the type unusable through a
        /// TypeInitializationException.
        /// </summary>
        static PointResamplerFactory()
        {
            pointResamplers = new Dictionary<Type, Dictionary<Type, object>>();

            #region Byte

            {
                // Each region builds its own inner table and registers it under its X type before
                // filling it; the table is held by reference, so entries added after registration
                // are still visible through pointResamplers.
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(byte), yDict);

                yDict.Add(typeof(double), new ByteDoubleResampler());
                yDict.Add(typeof(float), new ByteToFloatResampler());
                yDict.Add(typeof(int), new ByteToIntResampler());
                yDict.Add(typeof(uint), new ByteToUIntResampler());
                yDict.Add(typeof(long), new ByteLongPointResampler());
                yDict.Add(typeof(ulong), new ByteULongPointResampler());
                yDict.Add(typeof(short), new ByteShortResampler());
                yDict.Add(typeof(ushort), new ByteUShortResampler());
                yDict.Add(typeof(byte), new ByteByteResampler());
                yDict.Add(typeof(sbyte), new ByteSByteResampler());
            }

            #endregion

            #region SByte

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(sbyte), yDict);

                yDict.Add(typeof(double), new SByteDoubleResampler());
                yDict.Add(typeof(float), new SByteFloatResampler());
                yDict.Add(typeof(int), new SByteIntResampler());
                yDict.Add(typeof(uint), new SByteUInt32Resampler());
                yDict.Add(typeof(long), new SByteInt64Resampler());
                yDict.Add(typeof(ulong), new SByteUInt64Resampler());
                yDict.Add(typeof(short), new SByteInt16Resampler());
                yDict.Add(typeof(ushort), new SByteUInt16Resampler());
                yDict.Add(typeof(byte), new SByteByteResampler());
                yDict.Add(typeof(sbyte), new SByteSByteResampler());
            }

            #endregion

            #region Int16

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(short), yDict); // i.e. Int16
                yDict.Add(typeof(double), new ShortDoubleResampler());
                yDict.Add(typeof(float), new ShortFloatResampler());
                yDict.Add(typeof(int), new ShortIntPointResampler());
                yDict.Add(typeof(uint), new ShortUIntPointResampler());
                yDict.Add(typeof(long), new ShortLongResampler());
                yDict.Add(typeof(ulong), new Int16UInt64PointResampler());
                yDict.Add(typeof(short), new Int16PointResampler());
                yDict.Add(typeof(ushort), new ShortUShortResampler());
                yDict.Add(typeof(byte), new ShortByteResampler());
                yDict.Add(typeof(sbyte), new ShortSByteResampler());
            }

            #endregion

            #region UInt16

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(ushort), yDict);

                yDict.Add(typeof(double), new UshortDoubleResampler());
                yDict.Add(typeof(float), new UshortFloatResampler());
                yDict.Add(typeof(int), new UShortIntPointResampler());
                yDict.Add(typeof(uint), new UShortUIntResampler());
                yDict.Add(typeof(long), new UShortLongResampler());
                yDict.Add(typeof(ulong), new UshortUlongResampler());
                yDict.Add(typeof(short), new UShortToShortResampler());
                yDict.Add(typeof(ushort), new UShortPointResampler());
                yDict.Add(typeof(byte), new UShortToBytePointResampler());
                yDict.Add(typeof(sbyte), new UShortSByteResampler());
            }

            #endregion

            #region Single

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(float), yDict);  // i.e., Single
                yDict.Add(typeof(double), new FloatDoubleResampler());
                yDict.Add(typeof(float), new FloatFloatResampler());
                yDict.Add(typeof(int), new FloatIntResampler());
                yDict.Add(typeof(uint), new FloatUIntResampler());
                yDict.Add(typeof(long), new FloatLongResampler());
                yDict.Add(typeof(ulong), new FloatToULongResampler());
                yDict.Add(typeof(short), new SingleInt16Resampler());
                yDict.Add(typeof(ushort), new SingleUInt16Resampler());
                yDict.Add(typeof(byte), new FloatByteResampler());
                yDict.Add(typeof(sbyte), new FloatSByteResampler());
            }

            #endregion

            #region Int32

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(int), yDict); // i.e. Int32

                yDict.Add(typeof(double), new IntDoubleResampler());
                yDict.Add(typeof(float), new IntFloatResampler());
                yDict.Add(typeof(int), new IntResampler());
                yDict.Add(typeof(uint), new IntUIntResampler());
                yDict.Add(typeof(long), new IntLongResampler());
                yDict.Add(typeof(ulong), new Int32UInt64Resampler());
                yDict.Add(typeof(short), new Int32Int16Resampler());
                yDict.Add(typeof(ushort), new Int32UInt16Resampler());
                yDict.Add(typeof(byte), new IntByteResampler());
                yDict.Add(typeof(sbyte), new IntSByteResampler());
            }

            #endregion

            #region UInt32

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(uint), yDict); // i.e. UInt32
                yDict.Add(typeof(double), new UIntDoubleResampler());
                yDict.Add(typeof(float), new UIntFloatResampler());
                yDict.Add(typeof(int), new UIntIntResampler());
                yDict.Add(typeof(uint), new UIntUIntResampler());
                yDict.Add(typeof(long), new UIntLongResampler());
                yDict.Add(typeof(ulong), new UIntULongPointResampler());
                yDict.Add(typeof(short), new UInt32Int16Resampler());
                yDict.Add(typeof(ushort), new UInt32UInt16Resampler());
                yDict.Add(typeof(byte), new UInt32ByteResampler());
                yDict.Add(typeof(sbyte), new UIntSByteResampler());
            }

            #endregion

            #region Int64

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(long), yDict); // i.e., Int64

                yDict.Add(typeof(double), new LongDoubleResampler());
                yDict.Add(typeof(float), new LongFloatResampler());
                yDict.Add(typeof(int), new LongIntResampler());
                yDict.Add(typeof(uint), new LongUIntResampler());
                yDict.Add(typeof(long), new LongLongResampler());
                yDict.Add(typeof(ulong), new LongULongResampler());
                yDict.Add(typeof(short), new LongShortResampler());
                yDict.Add(typeof(ushort), new LongUShortPointResampler());
                yDict.Add(typeof(byte), new LongBytePointResampler());
                yDict.Add(typeof(sbyte), new LongSbyteResampler());
            }

            #endregion

            #region UInt64

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(ulong), yDict);  // i.e. UInt64

                yDict.Add(typeof(double), new ULongDoubleResampler());
                yDict.Add(typeof(float), new UlongFloatResampler());
                yDict.Add(typeof(int), new UInt64Int32Resampler());
                yDict.Add(typeof(uint), new UInt64ToUInt32Resampler());
                yDict.Add(typeof(long), new UInt64ToInt64Resampler());
                yDict.Add(typeof(ulong), new UInt64Resampler());
                yDict.Add(typeof(short), new ULongShortResampler());
                yDict.Add(typeof(ushort), new UlongUshortResampler());
                yDict.Add(typeof(byte), new ULongByteResampler());
                yDict.Add(typeof(sbyte), new ULongSByteResampler());
            }

            #endregion

            #region DateTime

            {
                var yDict = new Dictionary<Type, object>();
                // DateTime and TimeSpan appear only as X keys, so asking for either as a Y type
                // finds no inner entry and the getter throws.
                pointResamplers.Add(typeof(DateTime), yDict);

                yDict.Add(typeof(double), new DateTimeDoublePointResampler());
                yDict.Add(typeof(float), new DateTimeFloatPointResampler());
                yDict.Add(typeof(int), new DateTimeInt32Resampler());
                yDict.Add(typeof(uint), new DateTimeUInt32Resampler());
                yDict.Add(typeof(long), new DateTimeInt64Resampler());
                yDict.Add(typeof(ulong), new DateTimeUInt64Resampler());
                yDict.Add(typeof(short), new DateTimeInt16Resampler());
                yDict.Add(typeof(ushort), new DateTimeUShortResampler());
                yDict.Add(typeof(byte), new DateTimeByteResampler());
                yDict.Add(typeof(sbyte), new DateTimeSByteResampler());
            } 
            #endregion

            #region TimeSpan

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(TimeSpan), yDict);

                yDict.Add(typeof(double), new TimeSpanDoubleResampler());
                yDict.Add(typeof(float), new TimeSpanFloatResampler());
                yDict.Add(typeof(int), new TimeSpanInt32Resampler());
                yDict.Add(typeof(uint), new TimeSpanUInt32Resampler());
                yDict.Add(typeof(long), new TimeSpanLongResampler());
                yDict.Add(typeof(ulong), new TimeSpanULongResampler());
                yDict.Add(typeof(short), new TimeSpanInt16Resampler());
                yDict.Add(typeof(ushort), new TimeSpanUInt16Resampler());
                yDict.Add(typeof(byte), new TimeSpanByteResampler());
                yDict.Add(typeof(sbyte), new TimeSpanSByteResampler());
            }

            #endregion

            #region Double

            {
                var yDict = new Dictionary<Type, object>();
                pointResamplers.Add(typeof(double), yDict); // i.e. Double

                // The double/double entry is the nested DoubleResampler declared above, so
                // GetPointResampler<double, double>() returns it.
                yDict.Add(typeof(double), new DoubleResampler());
                yDict.Add(typeof(float), new DoubleFloatResampler());
                yDict.Add(typeof(int), new DoubleIntResampler());
                yDict.Add(typeof(uint), new DoubleUIntResampler());
                yDict.Add(typeof(long), new DoubleLongResampler());
                yDict.Add(typeof(ulong), new DoubleUlongResampler());
                yDict.Add(typeof(short), new DoubleShortResampler());
                yDict.Add(typeof(ushort), new DoubleUShortResampler());
                yDict.Add(typeof(byte), new DoubleByteResampler());
                yDict.Add(typeof(sbyte), new DoubleSbyteResampler());
            }

            #endregion

            // Must be assigned before CreateUniformResamplers is called on the next line, which
            // adds to this dictionary.
            uniformPointResamplers = new Dictionary<Type, object>();

            CreateUniformResamplers();
        }
    }
}
