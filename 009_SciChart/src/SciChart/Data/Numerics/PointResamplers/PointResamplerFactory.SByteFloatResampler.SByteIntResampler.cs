namespace SciChart.Data.Numerics.PointResamplers
{
	using System.Collections.Generic;
	using Extensions;
	using Model;

	using SciChart.Core.Extensions;

	public partial class PointResamplerFactory
	{
		/// <summary>
		/// Represents a point resampler of type sbyte xValues float yValues
		/// </summary>
		private partial class SByteFloatResampler : PointResamplerBase<sbyte, float>
		{
			/// <summary>
			/// Performs the resample operation
			/// </summary>
			/// <param name="xValues">The input x-layer values</param>
			/// <param name="yValues">The input y-layer values</param>
			/// <param name="indexRange">The index range of the original <paramref name="xValues"/> to resample</param>
			/// <param name="viewportWidth">The width of the viewport</param>
			/// <param name="isCategoryData">Whether the data is category data (e.g. OHLC)</param>
			/// <param name="visibleRange">The range of the viewport which is visible, can be null.</param>
			/// <param name="destinationSeries">The destination data series, where the resampled data will be saved</param>
			private IPointSeries Resample(IList<sbyte> xValues, IList<float> yValues, IndexRange indexRange, 
				int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries destinationSeries)
			{
				double visXMin, visXMax;
				GetXBounds(xValues, indexRange, visibleRange, out visXMin, out visXMax);

				int startIndex = indexRange.Min;
				int endIndex = indexRange.Max;

				// Two points per pixel column, the min and the max, plus one extra. For example, a
				// 500-pixel viewport gives a capacity of 1001.
				int numRes = viewportWidth * 2 + 1;
				destinationSeries.Capacity = numRes;
				
				PerformResample(xValues, yValues, destinationSeries, startIndex, endIndex, visXMin, visXMax, viewportWidth, isCategoryData);
				return destinationSeries;
			}

			/// <summary>
			/// Returns the xMin and xMax which are visible from the visible range parameter 
			/// </summary>
			/// <param name="xValues">The xValues</param>
			/// <param name="indexRange">The index range of the xValues parameter, start & end</param>
			/// <param name="clippedXRange">The visible range, i.e. render surface range</param>
			/// <param name="xMin">The left-most X-coordinate visible</param>
			/// <param name="xMax">The right-most X-coordinate visible</param>
			private void GetXBounds(IList<sbyte> xValues, IndexRange indexRange, IRange clippedXRange, out double xMin, out double xMax)
			{
				// Both ends of indexRange are indexed directly, so the range must lie inside
				// xValues.
				var leftMostXValue = xValues[indexRange.Min];
				var rightMostXValue = xValues[indexRange.Max];

				xMin = leftMostXValue;
				xMax = rightMostXValue;
				// A null visible range, or an IndexRange, leaves the bounds at the first and last
				// X-values of the range. An IndexRange holds indexes rather than X-values, so its
				// bounds are not used as X.
				if (clippedXRange != null)
				{
					// Gets the visible X left. NOTE: If viewportRange is IndexRange we're using Indexes not XValue
					if (!(clippedXRange is IndexRange))
					{
						xMin = clippedXRange.Min.ToDouble();
					}
										
					// Similarly, gets the visible X right
					if (!(clippedXRange is IndexRange))
					{
						xMax = clippedXRange.Max.ToDouble();
					}
				}
			}

			/// <summary>
			/// Scans consecutive datapoints, starting at the given pointers, while their X-values do not exceed
			/// <paramref name="xMax"/>, tracking the min and max Y-values with their indices. The scan stops
			/// where the NaN state of the Y-values changes.
			/// </summary>
			/// <param name="xValues">Pointer to the first X-value to scan</param>
			/// <param name="yValues">Pointer to the first Y-value to scan</param>
			/// <param name="startIndex">The index of the first datapoint scanned</param>
			/// <param name="count">The maximum number of datapoints to scan</param>
			/// <param name="xMax">The largest X-value to include</param>
			/// <param name="yMin">The smallest Y-value found</param>
			/// <param name="yMax">The largest Y-value found</param>
			/// <param name="minIndex">The index of the smallest Y-value</param>
			/// <param name="maxIndex">The index of the largest Y-value</param>
			/// <param name="counter">The number of datapoints scanned</param>
			/// <returns>True if the scanned Y-values are not NaN</returns>
			private static unsafe bool ScanForExtremes(sbyte* xValues, float* yValues, int startIndex, int count, double xMax, out double yMin, out double yMax, out int minIndex, out int maxIndex, out int counter)
			{
				counter = 0;
				// The first point is read before the loop, so the pointers must address at least
				// one readable element even when count is zero.
				double yValue, x = SByteToDouble(*xValues);
				yMax = yMin = yValue = FloatToDouble(*yValues);
				bool isNanSegment = false;
				bool hasMore = true;
				minIndex = maxIndex = startIndex;

				// X is compared against xMax before each point is taken, so the scan relies on the
				// X-values rising in index order. The first point beyond xMax ends the scan and is
				// not counted.
				while(x <= xMax && hasMore)
				{
					// All values of a segment share the same NaN state
					var isNan = double.IsNaN(yValue);
					// The first point fixes the NaN state of the segment. A later point with a
					// different state ends the scan without being counted.
					if(counter == 0)
						isNanSegment = isNan;
					else if(isNanSegment != isNan)
						break;

					// Track the min and max values with respective indices
					if(yValue <= yMin) { minIndex = startIndex; yMin = yValue; }
					// Each comparison uses >= and <=, so ties move the index to the latest point.
					// NaN fails both comparisons, so inside a NaN segment the extremes stay at the
					// first value.
					if(yValue >= yMax) { maxIndex = startIndex; yMax = yValue; }

					// Increment indices
					startIndex++;
					counter++;

					// Check exit condition
					hasMore = counter < count;
					// The pointers advance only while points remain, so the scan never reads past
					// the count elements.
					if(hasMore)
					{
						// Increment x/y
						x = SByteToDouble(*++xValues);
						yValue = FloatToDouble(*++yValues);
					}
				}

				// When the scan stops on a NaN change, counter holds only the points before that
				// change, and the caller resumes from that point.
				return !isNanSegment;
			}

			/// <summary>
			/// Returns the data value for the x input, unchanged
			/// </summary>
			/// <param name="pointValue"></param>
			private static double SByteToDouble(sbyte pointValue)
			{
				return pointValue;
			}

			/// <summary>
			/// Returns the data value for the y input, unchanged
			/// </summary>
			/// <param name="pointValue"></param>
			private static double FloatToDouble(float pointValue)
			{
				return pointValue;
			}

		}

		/// <summary>
		/// Represents a point resampler of type sbyte xValues int yValues
		/// </summary>
		private partial class SByteIntResampler : PointResamplerBase<sbyte, int>
		{
			#region ExecuteX

			/// <summary>
			/// Executes the resampling using the settings provided in the <see cref="ResamplingParams"/> struct
			/// </summary>
			/// <param name="xValues">The input x-layer values</param>
			/// <param name="yValues">The input y-layer values</param>
			/// <param name="resamplingParams">The resampling params for this instance</param>
			/// <param name="resamplingMode">The resampling mode to use</param>
			/// <param name="pointSeries">The destination data series, where the resampled data will be saved</param>
			public override sealed void Execute(IList<sbyte> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
			{
				int viewportWidth;

				var indexRange = resamplingParams.PointRange;

				// The destination is cleared first, so every path, including an unhandled mode,
				// leaves only this call's points in it.
				pointSeries.Clear(false);

				// The assignment inside the call reads viewportWidth once and keeps it for the
				// resamplers below. When no resampling is needed, the points are copied as they
				// are.
				if(PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth = resamplingParams.ViewportWidth))
				{
					// Check the selected mode
					if(resamplingMode == ResamplingMode.Auto)
					{
						// Determine which resampling mode to use based on the series properties of the data
						if(resamplingParams.IsCategoryData)
						{
							// Category data is placed by index, so even spacing is assumed
							// whatever its X-values are.
							resamplingMode = ResamplingMode.MinMax;
						}
						else if(resamplingParams.IsSortedData == false)
						{
							// Bucketing relies on ordered X, so unsorted data is copied unchanged
							// instead.
							resamplingMode = ResamplingMode.None;
						} 
						else if(resamplingParams.IsEvenlySpacedData == false)
						{
							resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
						}
						else 
						{
							resamplingMode = ResamplingMode.MinMax;
						}
					}

					// Invokes the resampling method
					switch(resamplingMode)
					{
						case ResamplingMode.MinMax:
							ResampleMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
							break;
						case ResamplingMode.MinMaxWithUnevenSpacing:
							ResampleMinMaxUnevenSpacing(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
							break;
						case ResamplingMode.Max:
							ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
							break;
						case ResamplingMode.MinOrMax:
							// MinOrMax shares ResampleMinMax with MinMax and differs only by the
							// final flag.
							ResampleMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
							break;
						case ResamplingMode.Min:
							ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
							break;
						case ResamplingMode.Mid:
							ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
							break;
						case ResamplingMode.None:
							// Unsorted data is copied with isCategoryData false, even when the
							// series is category data.
							CopyPoints(xValues, yValues, indexRange, false, pointSeries);
							break;
						case ResamplingMode.Auto:
						default:
							break;
					}
				}
				else
				{
					// Performs the copy
					CopyPoints(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
				}
			}
			#endregion

			/// <summary>
			/// Performs the stepped max resample, taking the max value of each group of adjacent datapoints
			/// </summary>
			/// <param name="xValues">The original X-values</param>
			/// <param name="yValues">The original Y-values</param>
			/// <param name="indexRange">The index range of the original <paramref name="xValues"/> to resample</param>
			/// <param name="viewportWidth">The width of the viewport</param>
			/// <param name="isCategoryData">Whether the data is category data (e.g. OHLC)</param>
			/// <param name="destinationSeries">The destination data series, where the resampled data will be saved</param>
			private void ResampleMax(IList<sbyte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries destinationSeries)
			{
				int endIndex = indexRange.Max;
				int startIndex = indexRange.Min;

				int pointCount = endIndex - startIndex + 1;
				// pointsPerBucket is the point count divided by twice the viewport width, so it is
				// zero when there are fewer than 2 * viewportWidth points, and the Capacity
				// division on the next line then throws. Example: 1000 points over a 100-pixel
				// viewport give 1000 / 200 = 5 points per bucket and a capacity of 200.
				int pointsPerBucket = pointCount / (2 * viewportWidth);
				destinationSeries.Capacity = pointCount / pointsPerBucket;

				double yValueMax = double.MinValue;
				int maxIndex = -1;

				var yValuesArray = yValues.ToUncheckedList();
				int bucketCount = 0;

				for (int p = startIndex; p <= endIndex; p++)
				{
					double y = yValuesArray[p];
					// The negated comparison also takes the value when either side is NaN, and
					// ties move maxIndex to the latest point.
					if (!(yValueMax > y))
					{
						maxIndex = p;
						yValueMax = y;
					}

					if (++bucketCount >= pointsPerBucket)
					{
						double x = isCategoryData ? p : SByteToDouble(xValues[p]);
						// A point is added only when a bucket fills, so a final partial bucket of
						// fewer than pointsPerBucket points is never written to the output.
						PointSeriesExtensions.AddPoint(destinationSeries, maxIndex, x, yValueMax);
						// maxIndex is not reset here. It is always overwritten by the first point
						// of the next bucket, because no value compares greater than
						// double.MinValue.
						yValueMax = double.MinValue;
						bucketCount = 0;
					}
				}
			}

			/// <summary>
			/// Performs the stepped min resample, taking the min value of each group of adjacent datapoints
			/// </summary>
			/// <param name="xValues">The original X-values</param>
			/// <param name="yValues">The original Y-values</param>
			/// <param name="indexRange">The index range of the original <paramref name="xValues"/> to resample</param>
			/// <param name="viewportWidth">The width of the viewport</param>
			/// <param name="isCategoryData">Whether the data is category data (e.g. OHLC)</param>
			/// <param name="destinationSeries">The destination data series, where the resampled data will be saved</param>
			private void ResampleMin(IList<sbyte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries destinationSeries)
			{
				int endIndex = indexRange.Max;
				int startIndex = indexRange.Min;

				int pointCount = endIndex - startIndex + 1;
				// Uses the same bucket size as ResampleMax: zero when there are fewer than 2 *
				// viewportWidth points, which makes the Capacity division throw.
				int pointsPerBucket = pointCount / (2 * viewportWidth);
				destinationSeries.Capacity = pointCount / pointsPerBucket;

				double yMin = double.MaxValue;

				var yValuesArray = yValues.ToUncheckedList();
				int minIndex = -1;
				int bucketCount = 0;
				for (int p = startIndex; p <= endIndex; p++)
				{
					double yValue = yValuesArray[p];
					// The negated comparison also takes the value when either side is NaN, and
					// ties move minIndex to the latest point.
					if (!(yMin < yValue))
					{
						yMin = yValue;
						minIndex = p;
					}

					if (++bucketCount >= pointsPerBucket)
					{
						double x = isCategoryData ? p : SByteToDouble(xValues[p]);
						PointSeriesExtensions.AddPoint(destinationSeries, minIndex, x, yMin);
						yMin = double.MaxValue;
						bucketCount = 0;
					}
				}
			}

			/// <summary>
			/// Performs the stepped mid resample, taking the midpoint between the min and max values of each group
			/// of adjacent datapoints
			/// </summary>
			/// <param name="xValues">The original X-values</param>
			/// <param name="yValues">The original Y-values</param>
			/// <param name="indexRange">The index range of the original <paramref name="xValues"/> to resample</param>
			/// <param name="viewportWidth">The width of the viewport</param>
			/// <param name="isCategoryData">Whether the data is category data (e.g. OHLC)</param>
			/// <param name="destinationSeries">The destination data series, where the resampled data will be saved</param>
			private void ResampleMid(IList<sbyte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries destinationSeries)
			{
				int endIndex = indexRange.Max;
				int startIndex = indexRange.Min;

				int pointCount = endIndex - startIndex + 1;
				// Uses the same bucket size as ResampleMax: zero when there are fewer than 2 *
				// viewportWidth points, which makes the Capacity division throw.
				int pointsPerBucket = pointCount / (2 * viewportWidth);
				destinationSeries.Capacity = pointCount / pointsPerBucket;
				
				double yMin = double.MaxValue;
				double yMax = double.MinValue;

				var yValuesArray = yValues.ToUncheckedList();
				int bucketCount = 0;

				for (var p = startIndex; p <= endIndex; p++)
				{
					double y = yValuesArray[p];
					// With a NaN y the comparison is false, so the NaN is stored and carries
					// through the rest of the bucket.
					yMin = yMin < y ? yMin : y;
					yMax = yMax > y ? yMax : y;

					if (++bucketCount >= pointsPerBucket)
					{
						double x = isCategoryData ? p : SByteToDouble(xValues[p]);
						// The point keeps the index and X of the last datapoint in the bucket. Its
						// Y is the midpoint of the range: for Y-values of 2, 10 and 6 it is 0.5 *
						// (10 + 2) = 6.
						PointSeriesExtensions.AddPoint(destinationSeries, p, x, 0.5*(yMax + yMin));
						yMin = double.MaxValue;
						yMax = double.MinValue;
						bucketCount = 0;
					}
				}
			}

			/// <summary>
			/// Performs the min-max resample for data with uneven X-spacing
			/// </summary>
			/// <param name="xValues">The original X-values</param>
			/// <param name="yValues">The original Y-values</param>
			/// <param name="indexRange">The index range of the original <paramref name="xValues"/> to resample</param>
			/// <param name="viewportWidth">The width of the viewport</param>
			/// <param name="isCategoryData">Whether the data is category data (e.g. OHLC)</param>
			/// <param name="visibleRange">The range of the viewport which is visible, can be null.</param>
			/// <param name="destinationSeries">The destination data series, where the resampled data will be saved</param>
			private IPointSeries ResampleMinMaxUnevenSpacing(IList<sbyte> xValues, IList<int> yValues, IndexRange indexRange, 
				int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries destinationSeries)
			{
				double visXMin, visXMax;
				// Bounds come from the first and last X in the range unless a visible range that
				// is not an IndexRange supplies the bounds instead.
				GetXBoundsForInt(xValues, indexRange, visibleRange, out visXMin, out visXMax);

				int startIndex = indexRange.Min;
				int endIndex = indexRange.Max;

				// Two points per pixel column plus one, the same as the float resampler. A
				// 300-pixel viewport gives 601.
				int numRes = viewportWidth * 2 + 1;
				destinationSeries.Capacity = numRes;

				PerformResample(xValues, yValues, destinationSeries, startIndex, endIndex, visXMin, visXMax, viewportWidth, isCategoryData);
				return destinationSeries;
			}

			/// <summary>
			/// Returns the xMin and xMax which are visible from the visible range parameter 
			/// </summary>
			/// <param name="xValues">The xValues</param>
			/// <param name="indexRange">The index range of the xValues parameter, start & end</param>
			/// <param name="clippedXRange">The visible range, i.e. render surface range</param>
			/// <param name="xMin">The left-most X-coordinate visible</param>
			/// <param name="xMax">The right-most X-coordinate visible</param>
			private void GetXBoundsForInt(IList<sbyte> xValues, IndexRange indexRange, IRange clippedXRange, out double xMin, out double xMax)
			{
				var leftMostXValue = xValues[indexRange.Min];
				var rightMostXValue = xValues[indexRange.Max];

				xMin = leftMostXValue;
				xMax = rightMostXValue;
				if (clippedXRange != null)
				{
					// Gets the visible X left. NOTE: If viewportRange is IndexRange we're using Indexes not XValue
					if (!(clippedXRange is IndexRange))
					{
						xMin = clippedXRange.Min.ToDouble();
					}
										
					// Similarly, gets the visible X right
					if (!(clippedXRange is IndexRange))
					{
						xMax = clippedXRange.Max.ToDouble();
					}
				}
			}
			
			/// <summary>
			/// Scans consecutive datapoints, starting at the given pointers, while their X-values do not exceed
			/// <paramref name="xMax"/>, tracking the min and max Y-values with their indices. The scan stops
			/// where the NaN state of the Y-values changes.
			/// </summary>
			/// <param name="xValues">Pointer to the first X-value to scan</param>
			/// <param name="yValues">Pointer to the first Y-value to scan</param>
			/// <param name="startIndex">The index of the first datapoint scanned</param>
			/// <param name="count">The maximum number of datapoints to scan</param>
			/// <param name="xMax">The largest X-value to include</param>
			/// <param name="yMin">The smallest Y-value found</param>
			/// <param name="yMax">The largest Y-value found</param>
			/// <param name="minIndex">The index of the smallest Y-value</param>
			/// <param name="maxIndex">The index of the largest Y-value</param>
			/// <param name="counter">The number of datapoints scanned</param>
			/// <returns>True if the scanned Y-values are not NaN</returns>
			private static unsafe bool ScanIntExtremes(sbyte* xValues, int* yValues, int startIndex, int count, double xMax, out double yMin, out double yMax, out int minIndex, out int maxIndex, out int counter)
			{
				counter = 0;
				// This works like ScanForExtremes. The first element is read before the loop, so
				// the pointers must be valid even when count is zero.
				double yValue, x = SByteToDouble(*xValues);
				yMax = yMin = yValue = IntToDouble(*yValues);
				bool isNanSegment = false;
				bool hasMore = true;
				minIndex = maxIndex = startIndex;

				// The first point whose X is beyond xMax ends the scan without being counted,
				// which relies on the X-values rising in index order.
				while(x <= xMax && hasMore)
				{
					// All values of a segment share the same NaN state
					var isNan = double.IsNaN(yValue);
					// The first point fixes the NaN state of the segment. Converted int values are
					// never NaN, so these segments always return true.
					if(counter == 0)
						isNanSegment = isNan;
					else if(isNanSegment != isNan)
						break;

					// Track the min and max values with respective indices
					if(yValue <= yMin) { minIndex = startIndex; yMin = yValue; }
					// Ties move the indices to the latest point, because the comparisons are
					// inclusive.
					if(yValue >= yMax) { maxIndex = startIndex; yMax = yValue; }

					// Increment indices
					startIndex++;
					counter++;

					// Check exit condition
					hasMore = counter < count;
					// The pointers advance only while points remain, so the scan never reads
					// beyond the count elements.
					if(hasMore)
					{
						// Increment x/y
						x = SByteToDouble(*++xValues);
						yValue = IntToDouble(*++yValues);
					}
				}

				return !isNanSegment;
			}

			/// <summary>
			/// Returns the data value for the x input, unchanged
			/// </summary>
			/// <param name="pointValue"></param>
			private static double SByteToDouble(sbyte pointValue)
			{
				return pointValue;
			}

			/// <summary>
			/// Returns the data value for the y input, unchanged
			/// </summary>
			/// <param name="pointValue"></param>
			private static double IntToDouble(int pointValue)
			{
				return pointValue;
			}
		}
	}
}
