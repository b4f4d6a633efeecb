#nullable enable
using System;
using System.Collections.Generic;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;
using SciChart.Charting.Services;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Drawing.Common;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// <para>
    /// The <b>AspectRatioViewportManager</b> can be used to force the 
    /// <see cref="AspectRatio">AspectRatio</see> between the X and Y Axis's so that 1 X unit is the same size
    /// as 1 Y unit.
    /// </para>
    /// <para>
    /// To use the <b>AspectRatioViewportManager</b>, set the <see cref="AspectRatioViewportManager.Anchor">Anchor</see>
    /// and <see cref="AspectRatioViewportManager.AspectRatio">AspectRatio</see> and 
    /// <see cref="AspectRatioViewportManager.XAxisId">XAxisId</see> and YAxisId. 
    /// If you are only using a single x-axis and y-axis then you do not need to provide Ids to differentiate
    /// these. By default they are set to the default axis Id and default Y axis's id.
    /// If you use multiples, use the <see cref="AspectRatioViewportManager.XAxisId">XAxisId</see> and YAxisId 
    /// to chose which to use.
    /// </para>
    /// </summary>
    /// <example>
    /// Use these to create an an AspectRatioViewportManager
    /// <code>
    /// var dartboardViewportManager = new AspectRatioViewportManager
    /// {
    ///    AspectRatio = 1.0,
    ///    Anchor = AspectRatioAnchor.Center,
    ///    AspectRatioMode = AspectRatioMode.Y
    /// };
    /// 
    /// surface.RenderableSeries.Add(rs1);
    /// surface.RenderableSeries.Add(rs2);
    /// surface.ViewportManager = dartboardViewportManager;
    /// </code>
    /// </example>
    /// <remarks>
    /// If there are multiple x-axis and y-axis in the surface then you must also specify <see cref="XAxisId"/> and 
    /// <see cref="YAxisId"/> in order to plumb in the anchoring in the correct chart.
    /// </remarks>
    public class AspectRatioViewportManager : DefaultViewportManager
    {
        /// <summary>
        /// Set on attach and cleared on detach; while null, both range overrides return the base or
        /// child result untouched.
        /// </summary>
        private ISciChartSurface? _parentSurface;

        /// <summary>
        /// Last ranges this manager produced, kept in reference units, so the next pass can tell
        /// which axis the user moved.
        /// </summary>
        private DoubleRange? _lastXReferenceRange;
        private DoubleRange? _lastYReferenceRange;
        private IRange? _modifiedXVisibleRange;
        private IRange? _modifiedYVisibleRange;
        /// <summary>
        /// Set once a pair of ranges has been computed so the following Y pass returns the stored Y
        /// range instead of computing again.
        /// </summary>
        private bool _isXRangeChanged = false;

        /// <summary>
        /// Starts true, so in the default mode with no history the Y range is the one adjusted.
        /// </summary>
        private bool _lastChangeWasOnXAxis = true;

        private AspectRatioMode _aspectRatioMode;

        private double _aspectRatio = 1.0;
        private AspectRatioAnchor _anchor = AspectRatioAnchor.Center;

        private string? _xAxisId = AxisCore.DefaultAxisId;
        private string? _yAxisId = AxisCore.DefaultAxisId;

        private IAspectReferenceScale _aspectReferenceScale = new CompositeAspectReferenceScale();

        /// <summary>
        /// A double value specifying the desired Aspect Ratio between X and Y Axis's. The default is 1.0
        /// </summary>
        public double AspectRatio
        {
            get
            {
                return _aspectRatio;
            }
            set
            {
                // NaN is let through; the resolver then treats it as "no aspect ratio" and leaves
                // both ranges to the default behaviour.
                if (!(double.IsNaN(value) || value > 0.0))
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "value must be greater than 0");
                }

                // A change only invalidates the surface when the value really differs.
                SetValue(ref _aspectRatio, value);
            }
        }

        /// <summary>
        /// The Mode which specifies whether the AspectRatio is maintained by varying the xAxis or the yAxis or both.
        /// </summary>
        public AspectRatioMode AspectRatioMode
        {
            get { return _aspectRatioMode; }
            set { SetValue(ref _aspectRatioMode, value); }
        }

        /// <summary>
        /// The Anchor which defines how to zoom. The anchor defines the point which will remain fixed during the zooming
        /// operations. 
        /// </summary>
        public AspectRatioAnchor Anchor
        {
            get { return _anchor; }
            set { SetValue(ref _anchor, value); }
        }

        /// <summary>
        /// The X Axis Id, used to specify which X-axis to use.
        /// </summary>
        public string? XAxisId
        {
            get { return _xAxisId; }
            set { SetValue(ref _xAxisId, value); }
        }

        /// <summary>
        /// The Y Axis Id, used to specify which Y-axis to use.
        /// </summary>
        public string? YAxisId
        {
            get { return _yAxisId; }
            set { SetValue(ref _yAxisId, value); }
        }

        /// <summary>
        /// The scaling used to convert axis values into reference units when calculating the aspect ratio for the chart.
        /// By default this is a <see cref="CompositeAspectReferenceScale"/> which picks a logarithmic scale for log axes,
        /// a date scale for DateTime values, a time span scale for TimeSpan values and a default scale for double values.
        /// </summary>
        public IAspectReferenceScale AspectReferenceScale
        {
            get { return _aspectReferenceScale; }
            set { SetValue(ref _aspectReferenceScale, value); }
        }

        /// <summary>
        /// This property allows different ViewportManagers to be nested together. By default it is null && ignored
        /// Usage of this property is the addition use-case where you wish to combine say an AspectRatioViewportManager
        /// with another ViewportManager (e.g. <see cref="AnchoredZoomViewportManager"/>). In this case you may specify
        /// the <see cref="AnchoredZoomViewportManager"/> to be controlled by the parent <see cref="AspectRatioViewportManager"/> 
        /// by setting the <see cref="ChildViewportManager"/> to be the <see cref="AnchoredZoomViewportManager"/> 
        /// <para>
        /// This allows for use-cases like enabling Zoom in and Zoom out using <see cref="MouseWheelZoomModifier"/> but 
        /// managing the aspect ratio of the zoom.
        /// </para>
        /// </summary>
        public IViewportManager? ChildViewportManager { get; set; } = null;

        /// <inheritdoc />
        public override void AttachSciChartSurface(ISciChartSurface scs)
        {
            base.AttachSciChartSurface(scs);
            _parentSurface = scs;

            // Attach default SciChartSurface here if required.
            if (ChildViewportManager != null && !ChildViewportManager.IsAttached)
            {
                // The child gets the same surface so it can compute ranges that this manager then
                // adjusts.
                ChildViewportManager.AttachSciChartSurface(scs);
            }
        }

        /// <inheritdoc />
        public override void DetachSciChartSurface()
        {
            // The cached ranges and flag are cleared so a surface attached later does not start
            // from stale history.
            if (ChildViewportManager != null && ChildViewportManager.IsAttached)
            {
                ChildViewportManager.DetachSciChartSurface();
            }
            _parentSurface = null;
            _lastXReferenceRange = null;
            _lastYReferenceRange = null;
            _modifiedXVisibleRange = null;
            _modifiedYVisibleRange = null;
            _isXRangeChanged = false;

            base.DetachSciChartSurface();
        }

        /// <inheritdoc />
        public override IRange CalculateAutoRange(IAxis axis)
        {
            if (ChildViewportManager != null)
            {
                return ChildViewportManager.CalculateAutoRange(axis);
            }
            return base.CalculateAutoRange(axis);
        }

        /// <inheritdoc />
        public override void OnVisibleRangeChanged(IAxis axis)
        {
            base.OnVisibleRangeChanged(axis);
            if (ChildViewportManager != null)
            {
                ChildViewportManager.OnVisibleRangeChanged(axis);
            }
        }

        /// <inheritdoc />
        public override void OnParentSurfaceRendered(ISciChartSurface sciChartSurface)
        {
            base.OnParentSurfaceRendered(sciChartSurface);
            if (ChildViewportManager != null)
            {
                ChildViewportManager.OnParentSurfaceRendered(sciChartSurface);
            }
        }

        /// <inheritdoc />
        protected override IRange OnCalculateNewXRange(IAxis xAxis)
        {
            // The child, when set, computes the raw range and this manager only corrects it for
            // the aspect ratio.
            var newRange = ChildViewportManager == null ?
                base.OnCalculateNewXRange(xAxis) : ChildViewportManager.CalculateNewXAxisRange(xAxis);

            ISciChartSurface? parentSurface = _parentSurface;
            // Only the axis whose Id matches XAxisId is constrained; other X axes keep the
            // computed range.
            if (parentSurface == null || !IsAxisWithId(xAxis, XAxisId))
            {
                return newRange;
            }

            var associatedYAxis = parentSurface.YAxes?.GetAxisById(YAxisId, false);
            // The Y axis's current visible range is paired with the new X range; the Y result is
            // stored for the Y pass that follows.
            if (!TryResolveAspectAwareRanges(xAxis, newRange, associatedYAxis, associatedYAxis?.VisibleRange))
            {
                return newRange;
            }
            // Not null here, because a true result always assigns both modified ranges.
            return _modifiedXVisibleRange!;
        }

        /// <inheritdoc />
        protected override IRange OnCalculateNewYRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            var newRange = ChildViewportManager == null ?
                base.OnCalculateNewYRange(yAxis, renderPassInfo) : ChildViewportManager.CalculateNewYAxisRange(yAxis, renderPassInfo);
            ISciChartSurface? parentSurface = _parentSurface;
            if (parentSurface == null || !IsAxisWithId(yAxis, YAxisId))
            {
                return newRange;
            }

            // The X pass already solved both axes for this render, so the Y result is reused and
            // the flag reset to avoid using it twice.
            if (_isXRangeChanged)
            {
                _isXRangeChanged = false;
                return _modifiedYVisibleRange ?? newRange;
            }

            var associatedXAxis = parentSurface.XAxes?.GetAxisById(XAxisId, false);
            // Handles a Y pass with no preceding X pass, for example when only the Y range was
            // recalculated.
            if (TryResolveAspectAwareRanges(associatedXAxis, associatedXAxis?.VisibleRange, yAxis, newRange))
            {
                _isXRangeChanged = false;
                return _modifiedYVisibleRange ?? newRange;
            }
            return newRange;
        }

        private static bool IsAxisWithId(IAxis? axis, string? id)
        {
            return axis is not null && axis.Id == id;
        }

        private void SetValue<T>(ref T variable, T value)
        {
            if (EqualityComparer<T>.Default.Equals(variable, value))
            {
                return;
            }
            variable = value;
            InvalidateElement();
        }

        /// <summary>
        /// Calculates the visible range to be set for x and y axis based on the aspect ratio set
        /// Returns true when it is handled else returns false to indicate that default behaviour 
        /// should be used when AspectRatio is set to NaN or less than 0
        /// </summary>
        private bool TryResolveAspectAwareRanges(IAxis? xAxis, IRange? xVisibleRange, IAxis? yAxis, IRange? yVisibleRange)
        {
            // Cleared first so that any early false return leaves no result from an earlier call
            // behind.
            _modifiedXVisibleRange = null;
            _modifiedYVisibleRange = null;
            _isXRangeChanged = false;

            if (double.IsNaN(AspectRatio) || AspectRatio <= 0)
            {
                return false;
            }

            var aspectReference = AspectReferenceScale;
            if (aspectReference == null)
            {
                return false;
            }

            var modifierSurface = _parentSurface?.ModifierSurface;
            // A zero-sized surface would divide by zero in the pixel ratio below.
            if (modifierSurface == null || modifierSurface.ActualWidth <= 0 || modifierSurface.ActualHeight <= 0)
            {
                return false;
            }

            if (xVisibleRange == null || !xVisibleRange.IsDefined || yVisibleRange == null || !yVisibleRange.IsDefined)
            {
                return false;
            }

            double actualWidth = modifierSurface.ActualWidth;
            double actualHeight = modifierSurface.ActualHeight;

            var currentXRange = xVisibleRange.AsDoubleRange();
            var currentYRange = yVisibleRange.AsDoubleRange();

            // Converted to reference units so log, date and time-span axes can be compared
            // linearly; the axes are not null here because their ranges were defined.
            double xMin = aspectReference.ToReferenceUnits(xAxis!, currentXRange.Min);
            double xMax = aspectReference.ToReferenceUnits(xAxis!, currentXRange.Max);
            double yMin = aspectReference.ToReferenceUnits(yAxis!, currentYRange.Min);
            double yMax = aspectReference.ToReferenceUnits(yAxis!, currentYRange.Max);

            if (!IsFinite(xMin) || !IsFinite(xMax) || !IsFinite(yMin) || !IsFinite(yMax))
            {
                return false;
            }

            double referenceWidth = xMax - xMin;
            double referenceHeight = yMax - yMin;

            // A collapsed or inverted range has no usable scale to derive the other axis from.
            if (referenceWidth <= 0 || referenceHeight <= 0)
            {
                return false;
            }

            // The relative tolerance of 1e-9 absorbs round-off, so a range this manager set itself
            // is not seen as a user change.
            bool xRangeChanged = _lastXReferenceRange == null || !RangeApproximatelyEqual(_lastXReferenceRange, xMin, xMax);
            bool yRangeChanged = _lastYReferenceRange == null || !RangeApproximatelyEqual(_lastYReferenceRange, yMin, yMax);
            // When both or neither changed, the previous direction is kept so the adjustment does
            // not alternate between axes.
            if (xRangeChanged && !yRangeChanged)
            {
                _lastChangeWasOnXAxis = true;
            }
            else if (yRangeChanged && !xRangeChanged)
            {
                _lastChangeWasOnXAxis = false;
            }

            bool adjustXRange;

            // Mode X keeps X and stretches Y; mode Y keeps Y and stretches X; other modes adjust
            // the axis the user did not just move.
            switch (this.AspectRatioMode)
            {
                case AspectRatioMode.X:
                    adjustXRange = false;
                    break;
                case AspectRatioMode.Y:
                    adjustXRange = true;
                    break;
                case AspectRatioMode.Fit:
                    // Fit adjusts X when the current pixels-per-unit ratio is at least
                    // AspectRatio, which makes X the widening axis. Example: 800x400 px, width 10,
                    // height 10 gives 2 >= 1, so X is adjusted.
                    adjustXRange = actualWidth * referenceHeight / (actualHeight * referenceWidth) >= AspectRatio;
                    break;
                default:
                    adjustXRange = !_lastChangeWasOnXAxis;
                    break;
            }

            double modifiedXMin;
            double modifiedXMax;
            double modifiedYMin;
            double modifiedYMax;
            if (adjustXRange)
            {
                // Width chosen so that (width/pixels) : (height/pixels) matches AspectRatio.
                // Example: 800x400 px, height 10, ratio 1 gives width 20.
                double modifiedWidth = actualWidth * referenceHeight / (AspectRatio * actualHeight);
                modifiedYMin = yMin;
                modifiedYMax = yMax;
                RecalculateExtent(xMin, xMax, modifiedWidth, out modifiedXMin, out modifiedXMax);
            }
            else
            {
                // Example: 800x400 px, width 10, ratio 1 gives height 5.
                double modifiedHeight = AspectRatio * actualHeight * referenceWidth / actualWidth;
                modifiedXMin = xMin;
                modifiedXMax = xMax;
                RecalculateExtent(yMin, yMax, modifiedHeight, out modifiedYMin, out modifiedYMax);
            }

            // A failed back-conversion is an exception rather than a fallback because the
            // reference-unit maths has already succeeded.
            if (!TryConvertToRawRange(xVisibleRange, xAxis!, aspectReference, modifiedXMin, modifiedXMax, out _modifiedXVisibleRange))
            {
                throw CreateTransformationException(xAxis!, nameof(xVisibleRange));
            }

            if (!TryConvertToRawRange(yVisibleRange, yAxis!, aspectReference, modifiedYMin, modifiedYMax, out _modifiedYVisibleRange))
            {
                throw CreateTransformationException(yAxis!, nameof(yVisibleRange));
            }

            // Stored in reference units to match the comparison made at the start of the next
            // call.
            _lastXReferenceRange = new DoubleRange(modifiedXMin, modifiedXMax);
            _lastYReferenceRange = new DoubleRange(modifiedYMin, modifiedYMax);
            _isXRangeChanged = true;

            return true;
        }

        /// <summary>
        /// Recalculates the start and the end of the range depending on provided anchor and the size of the extent
        /// E.G. For different anchor values a different behaviour is specified as follows
        /// 1. Center:
        ///     recalculates the start and end of the extent by centering the new extent around the current center
        /// 2. Min: 
        ///     Keeps the lower boundary of the extent fixed and just adds the set size to the upper boundary for e.g.
        ///     if current lower extent is 10 and the upper extent is 30 if size to be added is 20 then the lower still remains 10 upper becomes 30
        /// 3. Max: 
        ///     Keeps the upper boundary of the extent fixed and just adds the set size to the lower boundary for e.g.
        ///     if current lower extent is 10 and the upper extent is 30 if size to be added is 20 then the upper still remains 30 and lower becomes 10
        /// 
        /// </summary>
        private void RecalculateExtent(double start, double end, double extent, out double recalculatedStart, out double recalculatedEnd)
        {
            // Any anchor other than Min or Max centres the new extent. Example: 10..30 with extent
            // 40 gives -10..50; with Min it gives 10..50; with Max it gives -10..30.
            var anchor = Anchor;

            switch (anchor)
            {
                case AspectRatioAnchor.Min:
                {
                    recalculatedStart = start;
                    recalculatedEnd = start + extent;
                    break;
                }
                case AspectRatioAnchor.Max:
                {
                    recalculatedStart = end - extent;
                    recalculatedEnd = end;
                    break;
                }
                default:
                {
                    double mean = (start + end) / 2.0;

                    recalculatedStart = mean - extent / 2.0;
                    recalculatedEnd = mean + extent / 2.0;
                    break;
                }
            }
        }

        /// <summary>
        /// Transforms the provided reference units range back to raw axis values. The concrete type of
        /// <paramref name="currentRange"/> is preserved by cloning it and adjusting its min/max boundaries.
        /// </summary>
        /// <param name="currentRange">
        /// Original axis range that should be cloned and adjusted to match the aspect-ratio constraints.
        /// </param>
        /// <param name="axis">Axis that owns the raw data converted back from reference units.</param>
        /// <param name="referenceScale">Strategy used to translate reference units into raw coordinates.</param>
        /// <param name="minReferenceValue">Minimum boundary expressed in reference units.</param>
        /// <param name="maxReferenceValue">Maximum boundary expressed in reference units.</param>
        /// <param name="rawRange">Receives the adjusted range that can be persisted back to the axis.</param>
        /// <returns>True when the transformation completed successfully; otherwise false.</returns>
        private static bool TryConvertToRawRange(IRange? currentRange, IAxis axis, IAspectReferenceScale referenceScale, double minReferenceValue, double maxReferenceValue, out IRange? rawRange)
        {
            rawRange = null;

            // Non-finite results, such as overflow of a large log exponent, fail here before any
            // range is built.
            double rawMin = referenceScale.FromReferenceUnits(axis, minReferenceValue);
            double rawMax = referenceScale.FromReferenceUnits(axis, maxReferenceValue);

            if (!IsFinite(rawMin) || !IsFinite(rawMax))
            {
                return false;
            }

            // A clone keeps the concrete range type, such as DateRange, and leaves the axis's own
            // range unchanged.
            IRange workingRange = (IRange)currentRange!.Clone();
            try
            {
                // Range types with narrower storage, such as ticks, may overflow when set from a
                // large double.
                workingRange.SetMinMax(rawMin, rawMax);
            }
            catch (OverflowException)
            {
                return false;
            }

            var doubleRange = workingRange.AsDoubleRange();
            // The relative tolerance of 1e-6 rejects ranges that silently clamped or rounded the
            // requested bounds.
            if (!ApproximatelyEqual(doubleRange.Min, rawMin) || !ApproximatelyEqual(doubleRange.Max, rawMax))
            {
                return false;
            }

            rawRange = workingRange;
            return true;
        }

        private InvalidOperationException CreateTransformationException(IAxis axis, string visibleRangeName)
        {
            string axisName = axis?.Id ?? "<unknown>";
            return new InvalidOperationException(
                string.Format("Failed to transform AspectRatio ({0}) to visible range {1}. IRange implementations should implement interfaces IFormattable and IConvertible if TryParse(string, string IFormatProvider) is used or ISupportRangeFormat to be able to convert to referenced units ({2}). Note: IRange interface does not specification any explicit conversion operators so no automatic conversion is allowed. All reference types: (inheriting IPoint, Multivalue types and other primitive types] should properly support serialization to DoubleRange and operator overloading: (e.g. implementing IRangeConvertible and explicit conversion operator to/from DoubleRange), else AspectRatio cannot be applied. ", AspectRatio, visibleRangeName, axisName)
            );
        }

        private static bool IsFinite(double value)
        {
            return !(double.IsNaN(value) || double.IsInfinity(value));
        }

        private static bool RangeApproximatelyEqual(DoubleRange range, double min, double max)
        {
            double epsilon = 1e-09 * Math.Max(1.0, Math.Max(Math.Abs(min), Math.Abs(max)));
            return Math.Abs(range.Min - min) <= epsilon && Math.Abs(range.Max - max) <= epsilon;
        }

        private static bool ApproximatelyEqual(double left, double right)
        {
            double epsilon = 1e-06 * Math.Max(1.0, Math.Max(Math.Abs(left), Math.Abs(right)));
            return Math.Abs(left - right) <= epsilon;
        }
    }
}
