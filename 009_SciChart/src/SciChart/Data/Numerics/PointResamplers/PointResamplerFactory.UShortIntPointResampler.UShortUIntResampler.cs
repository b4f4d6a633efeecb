/*
 * Two nested resamplers reduce a series with ushort X and int or uint Y to about two points per
 * viewport pixel. Execute empties the output series and copies the whole index range when the base
 * class says resampling is not needed. Otherwise it turns Auto into a concrete mode from the
 * category, sorted and spacing flags and dispatches to one routine. The Max, Min and Mid routines
 * walk the range in fixed-size buckets and append one point per full bucket. The uneven-spacing
 * path first works out X bounds and then calls MinMaxUnevenSpacing. All output goes only into the
 * IPointSeries passed in.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
	public partial class PointResamplerFactory : IPointResamplerFactory
	{
		private partial class UShortIntPointResampler : PointResamplerBase<ushort, int>
		{
			public sealed override void Execute(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, SciChart.Data.Model.IPointSeries pointSeries)
			{
				IndexRange pointRange = resamplingParams.PointRange;
				int viewportWidth = resamplingParams.ViewportWidth;
				// The series is emptied first so that both the copy path and every resampling path
				// append to an empty series.
				pointSeries.Clear(false);

				if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
				{
					CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
					return;
				}

				// Category data resolves to MinMax and unsorted data to None. Sorted data resolves
				// to MinMax when evenly spaced and to MinMaxWithUnevenSpacing otherwise. For
				// example, sorted but irregular timestamps take the uneven path.
				if (resamplingMode == ResamplingMode.Auto)
				{
					if (resamplingParams.IsCategoryData)
					{
						resamplingMode = ResamplingMode.MinMax;
					}
					else if (!resamplingParams.IsSortedData)
					{
						resamplingMode = ResamplingMode.None;
					}
					else
					{
						resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
					}
				}

				switch (resamplingMode)
				{
					case ResamplingMode.MinMax:
						ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
						break;
					case ResamplingMode.MinMaxWithUnevenSpacing:
						ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
						break;
					case ResamplingMode.Max:
						ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
						break;
					case ResamplingMode.MinOrMax:
						ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
						break;
					case ResamplingMode.Min:
						ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
						break;
					case ResamplingMode.Mid:
						ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
						break;
					case ResamplingMode.None:
						// This is also reached for Auto on unsorted data. Unlike the early copy,
						// it passes false for the category flag.
						CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
						break;
				}
			}

			private void ResampleMax(IList<ushort> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
			{
				int max = pointRange.Max;
				int min = pointRange.Min;
				int count = max - min + 1;
				// Worked example: 10000 points and a 1000 pixel viewport give 2000 buckets of 5
				// points each, so the capacity is 2000. All of this is integer division.
				int bucketCount = 2 * viewportWidth;
				int pointsPerBucket = count / bucketCount;
				int capacity = count / pointsPerBucket;
				pointSeries.Capacity = capacity;

				// Starting at double.MinValue lets the first Y of each bucket always become the
				// running maximum.
				double maxY = double.MinValue;
				int maxIndex = -1;
				// The array is indexed by the absolute index i, so it must reach pointRange.Max.
				int[] yArray = ListExtensions.ToUncheckedList<int>(yValues);
				int inBucket = 0;

				for (int i = min; i <= max; i++)
				{
					double y = yArray[i];
					// Equal values also update the result, so the last index holding the bucket
					// maximum wins.
					if (!(maxY > y))
					{
						maxIndex = i;
						maxY = y;
					}

					// A point is emitted only when a bucket fills. With 10003 points and 5 per
					// bucket, the last 3 points add nothing. X comes from the bucket's last index,
					// or is that index itself for category data, while the stored index is the one
					// holding the maximum.
					if (++inBucket >= pointsPerBucket)
					{
						double x = isCategoryData ? i : ConvertXToDouble(xValues[i]);
						PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
						// maxIndex is not reset, because the next bucket's first point always
						// overwrites it.
						maxY = double.MinValue;
						inBucket = 0;
					}
				}
			}

			private void ResampleMin(IList<ushort> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
			{
				int max = pointRange.Max;
				int min = pointRange.Min;
				int count = max - min + 1;
				int bucketCount = 2 * viewportWidth;
				int pointsPerBucket = count / bucketCount;
				int capacity = count / pointsPerBucket;
				pointSeries.Capacity = capacity;

				double minY = double.MaxValue;
				int minIndex = -1;
				int[] yArray = ListExtensions.ToUncheckedList<int>(yValues);
				int inBucket = 0;

				for (int i = min; i <= max; i++)
				{
					double y = yArray[i];
					// Mirrors the maximum case: on equal values the last index holding the bucket
					// minimum is kept.
					if (!(minY < y))
					{
						minY = y;
						minIndex = i;
					}

					if (++inBucket >= pointsPerBucket)
					{
						double x = isCategoryData ? i : ConvertXToDouble(xValues[i]);
						PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
						minY = double.MaxValue;
						inBucket = 0;
					}
				}
			}

			private void ResampleMid(IList<ushort> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
			{
				int max = pointRange.Max;
				int min = pointRange.Min;
				int count = max - min + 1;
				int bucketCount = 2 * viewportWidth;
				int pointsPerBucket = count / bucketCount;
				int capacity = count / pointsPerBucket;
				pointSeries.Capacity = capacity;

				double minY = double.MaxValue;
				double maxY = double.MinValue;
				int[] yArray = ListExtensions.ToUncheckedList<int>(yValues);
				int inBucket = 0;

				for (int i = min; i <= max; i++)
				{
					double y = yArray[i];
					// Both extremes are tracked per bucket so that the emitted Y is their
					// midpoint.
					minY = minY < y ? minY : y;
					maxY = maxY > y ? maxY : y;

					if (++inBucket >= pointsPerBucket)
					{
						double x = isCategoryData ? i : ConvertXToDouble(xValues[i]);
						// The point is stored at the bucket's last index, not at an extreme. Y
						// values {2, 8, 5} emit 5.0. The sum is taken in double, so two
						// int.MaxValue values cannot overflow.
						PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
						minY = double.MaxValue;
						maxY = double.MinValue;
						inBucket = 0;
					}
				}
			}

			private SciChart.Data.Model.IPointSeries ResampleMinMaxUneven(IList<ushort> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
			{
				double xMin;
				double xMax;
				GetValueBounds(xValues, pointRange, visibleRange, out xMin, out xMax);

				int max = pointRange.Max;
				int min = pointRange.Min;
				// The capacity is fixed at two points per pixel plus one, for example 1601 for 800
				// pixels. It does not depend on the point count.
				int capacity = viewportWidth * 2 + 1;
				pointSeries.Capacity = capacity;

				MinMaxUnevenSpacing(xValues, yValues, pointSeries, min, max, xMin, xMax, viewportWidth, isCategoryData);
				return pointSeries;
			}

			private void GetValueBounds(IList<ushort> xValues, IndexRange pointRange, IRange visibleRange, out double minValue, out double maxValue)
			{
				// The defaults are the X values at the first and last index of the point range.
				minValue = ConvertXToDouble(xValues[pointRange.Min]);
				maxValue = ConvertXToDouble(xValues[pointRange.Max]);

				// A non-index visible range overrides them. For example, a visible range of 10 to
				// 50 gives bounds 10.0 and 50.0 whatever the data holds at the ends of the range.
				if (visibleRange != null && !(visibleRange is IndexRange))
				{
					minValue = IComparableExtensions.ToDouble(visibleRange.Min);
					maxValue = IComparableExtensions.ToDouble(visibleRange.Max);
				}
			}

			/// <summary>
			/// Scans forward from the pointers, which sit at element index, for at most count
			/// points while X stays at or below xLimit. The out values give the extreme Y values
			/// with their indices and how many points were consumed.
			/// </summary>
			private static unsafe bool TryGetMinMax(ushort* xPtr, int* yPtr, int index, int count, double xLimit, out double minY, out double maxY, out int minIndex, out int maxIndex, out int processed)
			{
				processed = 0;
				maxIndex = index;
				minIndex = index;

				// The first point is read before the loop, so count must be at least 1. If its X
				// already exceeds xLimit, processed stays 0 and the min and max come from that
				// point alone.
				double x = ConvertXToDouble(*xPtr);
				double y = ConvertYToDouble(*yPtr);
				maxY = y;
				minY = y;

				bool isNaN = false;
				bool hasMore = true;

				while (x <= xLimit & hasMore)
				{
					bool yIsNaN = double.IsNaN(y);
					// The first Y fixes whether the run is NaN or not. A later change in NaN-ness
					// ends the run, so a run never mixes NaN and real values.
					if (processed == 0)
					{
						isNaN = yIsNaN;
					}
					else if (isNaN != yIsNaN)
					{
						break;
					}

					// Using <= and >= means later indices win ties for both extremes.
					if (y <= minY)
					{
						minIndex = index;
						minY = y;
					}
					if (y >= maxY)
					{
						maxIndex = index;
						maxY = y;
					}
					index++;

					processed++;
					hasMore = processed < count;
					if (hasMore)
					{
						x = ConvertXToDouble(*(++xPtr));
						y = ConvertYToDouble(*(++yPtr));
					}
				}

				// Returns false for a NaN run. Int Y values converted to double are never NaN, so
				// here the result is true.
				return !isNaN;
			}
			
			/// <summary>
			/// A plain widening conversion, exact because every ushort fits in a double.
			/// </summary>
			private static double ConvertXToDouble(ushort value)
			{
				return value;
			}
			
			/// <summary>
			/// Exact as well, since any int fits in a double's 53-bit mantissa.
			/// </summary>
			private static double ConvertYToDouble(int value)
			{
				return value;
			}

            public UShortIntPointResampler()
            {
            }
        }

        private partial class UShortUIntResampler : PointResamplerBase<ushort, uint>
		{
			/// <summary>
			/// Same flow as the int version, but the uneven mode routes to ResampleWithRange and
			/// Mid routes to ResampleMinMax.
			/// </summary>
			public sealed override void Execute(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, SciChart.Data.Model.IPointSeries pointSeries)
			{
				IndexRange pointRange = resamplingParams.PointRange;
				int viewportWidth = resamplingParams.ViewportWidth;
				pointSeries.Clear(false);

				if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
				{
					CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
					return;
				}

				if (resamplingMode == ResamplingMode.Auto)
				{
					if (resamplingParams.IsCategoryData)
					{
						resamplingMode = ResamplingMode.MinMax;
					}
					else if (!resamplingParams.IsSortedData)
					{
						resamplingMode = ResamplingMode.None;
					}
					else
					{
						resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
					}
				}

				// Modes missing from this switch leave the series empty after the clear.
				switch (resamplingMode)
				{
					case ResamplingMode.MinMax:
						ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
						break;
					case ResamplingMode.MinMaxWithUnevenSpacing:
						ResampleWithRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
						break;
					case ResamplingMode.Max:
						ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
						break;
					case ResamplingMode.MinOrMax:
						ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
						break;
					case ResamplingMode.Min:
						ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
						break;
					case ResamplingMode.Mid:
						ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
						break;
					case ResamplingMode.None:
						CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
						break;
				}
			}
			
			private void ResampleMax(IList<ushort> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
			{
				int max = pointRange.Max;
				int min = pointRange.Min;
				int count = max - min + 1;
				int bucketCount = 2 * viewportWidth;
				// Same bucket sizing as above: count 6000 on a 300 pixel viewport gives 600
				// buckets of 10 points each.
				int pointsPerBucket = count / bucketCount;
				int capacity = count / pointsPerBucket;
				pointSeries.Capacity = capacity;

				double maxY = double.MinValue;
				int maxIndex = -1;
				uint[] yArray = ListExtensions.ToUncheckedList<uint>(yValues);
				int inBucket = 0;

				for (int i = min; i <= max; i++)
				{
					// Every uint value converts to double exactly, so comparisons keep the full
					// range up to uint.MaxValue.
					double y = yArray[i];
					if (!(maxY > y))
					{
						maxIndex = i;
						maxY = y;
					}

					if (++inBucket >= pointsPerBucket)
					{
						// As in the int version, X is taken at the bucket's last index while Y and
						// the index come from the maximum.
						double x = isCategoryData ? i : ConvertUShort(xValues[i]);
						PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
						maxY = double.MinValue;
						inBucket = 0;
					}
				}
			}
        }
	}
}
