#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Services;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    public class CategoryNumericAxis : NumericAxis, ICategoryAxis
    {
        private AxisParams _axisParam;
        private double _currentDatapointWidth;

        /// <summary>
        /// Defaults to true. Changing it invalidates the parent surface so offsets are reapplied on
        /// the next layout.
        /// </summary>
        public static readonly DependencyProperty ShowAxisOffsetsProperty =
            DependencyProperty.Register("ShowAxisOffsets", typeof (bool), typeof (CategoryNumericAxis), new PropertyMetadata(true, AxisBase.InvalidateParent));

        public bool ShowAxisOffsets
        {
            get { return (bool)GetValue(ShowAxisOffsetsProperty); }
            set { this.SetValue(ShowAxisOffsetsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimal zoom constraint of the axis
        /// </summary>
        public int? MinimalZoomConstrain
        {
            get { return (int?)GetValue(MinimalZoomConstrainProperty); }
            set { this.SetValue(MinimalZoomConstrainProperty, value); }
        }

        /// <summary>
        /// The final data-point width drawn, determined at tick semantics time and used by drawing and hit-test logic
        /// </summary>
        public double CurrentDatapointWidth
        {
            get { return _currentDatapointWidth; }
            // Only UpdateDataPointWidth sets this, during GetAxisParams.
            private set { _currentDatapointWidth = value; }
        }


        #region Public overridable Methods

        /// <summary>
        /// Indicates if this instance is a category axis - a category axis has no continuous scale and has fixed data-points
        /// </summary>
        public override bool IsCategoryAxis
        {
            get { return true; }
        }

        /// <summary>
        /// Notifies the scaling of the category axis. The CategoryNumericAxis can only scale in the x direction because
        /// it has a fixed width category based on the number of indicies. Its is not possible to scale it in the Y direction.
        /// The value passed here is mathematically incorrect and represents the Y range of a potentially correlated YAxis
        /// </summary>
        /// <remarks>Do not overide or call this method. This method is implicitly called </remarks>
        /// <param name="renderPassInfo">The existing RenderPassInfo during which a layout pass occurs</param>
        public override IRange CalculateYRange(RenderPassInfo renderPassInfo)
        {
            throw new InvalidOperationException("CalculateYRange is not valid for CategoryNumericAxis. Call on Y Axis!");
        }

        #region Attach/Detach

        /// <summary>
        /// Called to initialize the <see cref="AxisBase" />, and configure various services that had their creation deferred
        /// </summary>
        internal override void OnAttached()
        {
            base.OnAttached();

            // Index-based spacing only makes sense horizontally, so attaching as a Y axis is
            // rejected.
            if (!IsXAxis)
            {
                throw new InvalidOperationException("CategoryAxis can only be attached as an XAxis");
            }
        }

        #endregion

        /// <summary>
        /// Gets the maximum range for the axis. this is the maximum possible zoom extends, and the scale of the axis when in this range will
        /// be determined by the number of pixels
        /// </summary>
        public override IRange GetMaximumRange()
        {
            if (!IsXAxis)
            {
                throw new InvalidOperationException("CategoryAxis can only be attached as an XAxis");
            }

            // Used only when no series supplies a data range. It falls back to (0,1) if
            // VisibleRange is unset or undefined.
            var maxRange = VisibleRange == null || !VisibleRange.IsDefined ? GetDefaultNonZeroRange().ToDefaultRange() : VisibleRange;

            var dataRange = CalculateDataRange();
            if (dataRange != null)
            {
                maxRange = dataRange;
                if (GrowBy != null)
                {
                    // A grow of 0.0 on the minimum keeps index 0 as the lower bound. Only the
                    // maximum side is padded.
                    maxRange = dataRange.GrowBy(0.0, GrowBy.Max);
                }

                if (VisibleRangeLimit != null)
                {
                    maxRange.ClipTo(VisibleRangeLimit, VisibleRangeLimitMode);
                }
            }

            return maxRange;
        }

        /// <summary>
        /// Calculates the range of the axis based on the dataseries attached to Series. If there are no dataseries then the
        /// default range is returned
        /// </summary>
        /// <returns></returns>
        protected override IRange CalculateDataRange()
        {
            var parentSurface = ParentSurface;

            // Returns null when there is no surface or it has no series.
            return parentSurface == null || parentSurface.RenderableSeries.IsNullOrEmpty()
                ? null
                : GetIndexRangeForAxisId(Id, parentSurface);
        }

        #region ICloneable

        /// <summary>
        /// Clones the axis, so that it is exactly the same with the exception of the Id. Useful in copying / pasting axis
        /// </summary>
        /// <returns></returns>
        public override IAxis Clone()
        {
            // Only VisibleRange and GrowBy are copied. ShowAxisOffsets and other properties start
            // at their defaults on the clone.
            var clone = new CategoryNumericAxis();
            if (VisibleRange != null)
                clone.VisibleRange = (IRange) VisibleRange.Clone();
            if (GrowBy != null)
                clone.GrowBy = (IRange<double>) GrowBy.Clone();
            return clone;
        }

        #endregion

        #region Axis Calculations

        /// <summary>
        /// Calculates the <see cref="AxisCore.MajorDelta"/> given a specfied kind of DeltaCalculator
        /// </summary>
        protected override void CalculateDelta()
        {
            // With AutoTicks off, MajorDelta and MinorDelta keep whatever was set by hand.
            if (AutoTicks)
            {
                var calculator = GetDeltaCalculator();
                var maxAutoTicks = GetMaxAutoTicks();
                // VisibleRange must be set before this runs.
                var axisDelta = calculator.GetDeltaFromRange(VisibleRange.Min, VisibleRange.Max, MinorsPerMajor, maxAutoTicks);

                SetCurrentValue(MajorDeltaProperty, axisDelta.MajorDelta);
                SetCurrentValue(MinorDeltaProperty, axisDelta.MinorDelta);
            }
        }


        /// <summary>
        /// Creates a new instance of an <see cref="IDeltaCalculator"/> for the given subtype of Axis
        /// </summary>
        /// <returns></returns>    
        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DefaultDeltaCalculator.Instance;
        }

        #endregion

        #region Coordinate Calculations

        /// <summary>
        /// Converts a data-value to an X co-ordinate, accounting for Flip Axis, reverse etc..
        /// </summary>
        /// <param name="value">The value to convert, in axis data-co-ordinates</param>
        /// <returns>Pixels</returns>
        public override double GetCoordinate(IComparable value)
        {
            // NaN is returned when no coordinate calculator is available yet.
            var finalResult = Double.NaN;

            var coordinateCalculator = GetCurrentCoordinateCalculator();

            if (coordinateCalculator != null)
            {
                var categoryCoordinateCalculator = coordinateCalculator as ICategoryCoordinateCalculator<double>;
                if (categoryCoordinateCalculator != null && value is double)
                {
                    // Convert exact data-value x pos into index (because the axis has a category width)
                    double doubleVal = (double) value;
                    // A double is a data value, not an index. It is mapped to its index before the
                    // index is turned into pixels. Other value types are passed on as indices.
                    value = categoryCoordinateCalculator.TransformDataToIndex(doubleVal);
                }

                finalResult = coordinateCalculator.GetCoordinate(value.ToDouble());
            }

            return finalResult;
        }

        /// <summary>
        /// Converts an X pos in pixels to an axis data-value, accounting for Flip Axis, reverse etc..
        /// </summary>
        /// <param name="pixelCoordinate">The X pos in pixels in local co-ordinate space</param>
        /// <returns>The data-value in terms of axis coordinates</returns>
        public override IComparable GetDataValue(double pixelCoordinate)
        {
            // double.MinValue is returned when no coordinate calculator is available yet.
            double axisValue = double.MinValue;

            var coordinateCalculator = GetCurrentCoordinateCalculator();

            if (coordinateCalculator != null)
            {
                var categoryAxisCalculator = coordinateCalculator as ICategoryCoordinateCalculator<double>;

                var value = coordinateCalculator.GetDataValue(pixelCoordinate);

                // The cast truncates the fractional index, so a pixel between two points reports
                // the data value of the lower index.
                double result = categoryAxisCalculator != null
                    ? categoryAxisCalculator.TransformIndexToData((int)value)
                    : value.ToDouble();

                axisValue = result;
            }

            return axisValue;
        }

        /// <summary>
        /// Converts the value as supplied by the ITickCoordinateProvider into data-value as shown on the axis. During tick
        /// semantics, the<see cref="ITickCoordinateProvider"/> provides pixels which are converted back into a data-value using <see cref="GetDataValue(double)"/>
        /// In Category axis the pixels are converted into indicies by this method, then a type-one cast is applied in <see cref="CreateLabelFromDataValue"/>
        /// </summary>
        /// <param name="value">The TickValue in pixel co-ordinates converted by a double datatype</param>
        /// <returns><see cref="AxisCore.DataType"/>-casted value</returns>
        protected override IComparable ConvertTickToDataValue(IComparable value)
        {
            return value.ToDouble();
        }

        #endregion

        #region Range functions

        /// <summary>
        /// Determines whether the specified range is of the type used by this axis, an <see cref="IndexRange"/>
        /// </summary>
        /// <returns></returns>
        public override bool IsOfValidType(IRange range)
        {
            return range is IndexRange;
        }

        /// <summary>
        /// Determines whether the specified range is of the correct type eg Int / Int Range for Category axis, double/double for numeric axis
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>
        ///   <c>true</c> if it is valid range; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValidRange(IRange range)
        {
            // base.IsValidRange runs first so that a rejected range is never cast. A range that
            // base accepts must be an IndexRange, or the cast throws.
            return base.IsValidRange(range) && ((IndexRange) range).Min >= 0;
        }


        /// <summary>
        /// Gets the undefined range for the axis. The undefined range is the first range called in layout - it is undefined
        /// because the axis has no idea what the range is until after a layout pass
        /// </summary>
        /// <returns></returns>
        public override IRange GetUndefinedRange()
        {
            // The undefined range of the category axis is an Index range
            return new IndexRange(0, Int32.MaxValue);
        }

        /// <summary>
        /// Gets the default non collapsed range for the axis, 0 to 1. What this range should
        /// return is a non collapsed range, typically meaning when ZoomToFit is called, the visible range will be set to this if the
        /// data-range is collapsed to zero / zero
        /// </summary>
        /// <returns></returns>
        public override IRange GetDefaultNonZeroRange()
        {
            // This is used when the data range collapses, so ZoomToFit still shows a span of one
            // index.
            return new IndexRange(0, 1);

        }

        #endregion

        /// <summary>
        /// Gets the axis parameters, extended with the category parameters and the current data-point width
        /// </summary>
        public override AxisParams GetAxisParams()
        {
            // UpdateDataPointWidth reads and writes this field, so it must run after the base
            // params and category params are copied in.
            _axisParam = base.GetAxisParams();

            AxisParamExtensions.CopyCategoryParams(this, ref _axisParam);

            _axisParam.IsCategoryAxis = true;

            // Set the Current datapoint width - some series require this value in order to know what width to draw
            UpdateDataPointWidth();

            return _axisParam;
        }


        /// <summary>
        /// Determines DataPointWidth value to communicate via AxisParams so that series can update their datapoints
        /// to be the appropriate width around each datapoint
        /// </summary>
        /// <param name="visibleRange">The visible range.</param>
        /// <param name="availableWidth">Width of the available.</param>
        internal static double ComputeDatapointWidth(IndexRange visibleRange, double availableWidth)
        {
            double result = 1.0;
            if (visibleRange != null)
            {
                var indexRange = visibleRange;
                // Index ranges are inclusive at both ends, so the point count is Max - Min + 1.
                // For example, range 10..19 over 500px gives 10 points, each 50px wide.
                int fixedVisRange = indexRange.Max - indexRange.Min + 1;
                result = availableWidth/fixedVisRange;
            }
            return result;
        }

        /// <summary>
        /// Rewrites _axisParam in place. With more than one point, the width comes from
        /// VisibleRange. With zero or one point it comes from IndexRange(0,0), so a single point
        /// gets the whole width. A null VisibleRange, or one that is not an IndexRange, makes the
        /// width 1.0.
        /// </summary>
        private void UpdateDataPointWidth()
        {
            var indexRange = new IndexRange(0, 0);
            var xValues = _axisParam.XValues;
            int pointCount = xValues == null ? 0 : xValues.Count;
            if (VisibleRange == null || pointCount > 1)
            {
                indexRange = VisibleRange as IndexRange;
            }

            CurrentDatapointWidth = ComputeDatapointWidth(indexRange, _axisParam.AvailableWidth);
            _axisParam.DataPointWidth = CurrentDatapointWidth;

            if (pointCount > 1)
            {
                // When offsets are on, shrink the available width by one datapoint and shift the axis by half a datapoint
                if (ShowAxisOffsets)
                {
                    // With 50px points, AvailableWidth loses 50px and Offset gains 25px, so the
                    // first and last point centres sit half a point in from each edge.
                    _axisParam.AvailableWidth -= CurrentDatapointWidth;
                    _axisParam.Offset += CurrentDatapointWidth / 2.0;
                }
                return;
            }

            // Reached only with zero or one point. The point fills the width and is centred
            // whether or not ShowAxisOffsets is set.
            _axisParam.AvailableWidth = CurrentDatapointWidth;
            _axisParam.Offset = CurrentDatapointWidth / 2.0;

            if (FlipCoordinates)
            {
                // When flipped, a 400px point gives AvailableWidth 600 and Offset -400.
                _axisParam.AvailableWidth += CurrentDatapointWidth / 2.0;
                _axisParam.Offset = -CurrentDatapointWidth;
            }
        }

        /// <summary>
        /// Checks that the visible range is maximallyZoomed to allow several indicies of minVisibleIndiciesRange at least, and check that the
        /// range is between minimum and maximum
        /// </summary>
        /// <param name="newRange">the original VisibleRange for this axis</param>
        /// <returns>If the visible range is coerced, return a new range. Otherwise return the original. Returning null means do not set the visible range</returns>
        protected override IRange CoerceVisibleRange(IRange newRange)
        {
            newRange = base.CoerceVisibleRange(newRange);

            // If the range is < index 0 then coerce
            if (newRange.Min.CompareTo(0) < 0)
            {
                var newValueIndexRange = new IndexRange(0, (int)newRange.Max);
                if (IsValidRange(newValueIndexRange))
                    newRange = newValueIndexRange;
            }

            return newRange;
        }

        /// <summary>
        /// Gets the supported types. CategryAxis supports int, double, decimal, ulong, long, float, short, byte, uint, ushort, sbyte
        /// </summary>
        /// <returns></returns>
        protected override List<Type> GetSupportedTypes()
        {
            return _supportedTypes;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// One static list is shared by every instance of this axis.
        /// </summary>
        private static readonly List<Type> _supportedTypes = new List<Type>
        {
            typeof (int),
            typeof (double),
            typeof (decimal),
            typeof (ulong),
            typeof (long),
            typeof (float),
            typeof (short),
            typeof (byte),
            typeof (uint),
            typeof (ushort),
            typeof (sbyte)
        };

        internal static IndexRange GetIndexRangeForAxisId(string id, ISciChartSurface scs)
        {
            IndexRange rangeToUpdate = null;

            // Only the first visible series bound to this axis Id sets the range. Other series on
            // the same axis do not widen it.
            var firstRenderableSeries = scs != null
                ? scs.RenderableSeries.FirstOrDefault(rs => rs.IsVisible && rs.XAxisId == id)
                : null;
            var dataSeries = firstRenderableSeries == null ? null : firstRenderableSeries.DataSeries;

            // An empty or missing data series yields null. Callers then keep their default or
            // visible range.
            if (dataSeries != null && dataSeries.Count > 0)
            {
                // Uses the last index of the series. The floor of 1 keeps a one-point series from
                // collapsing to (0,0), so it gives (0,1).
                int end = Math.Max(firstRenderableSeries.DataSeries.XValues.Count - 1, 1);
                rangeToUpdate = new IndexRange(0, end);

            }

            return rangeToUpdate;
        }

        #endregion
    }
}
