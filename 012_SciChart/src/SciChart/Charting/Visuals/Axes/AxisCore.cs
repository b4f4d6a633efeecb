/*
 * Base class for chart axes: it holds the axis settings as WPF dependency properties, guards and
 * passes on the visible range, animates range changes and builds tick coordinates. Most property
 * changes go through a shared static callback to the abstract OnDependencyPropertyChanged, which
 * lets a derived axis redraw. A new VisibleRange first passes OnVisibleRangeCoerceValue and then
 * the changed callback. That callback validates the range, subscribes to in-place edits of the
 * range object, and raises VisibleRangeChanged only when the value really differs. An animation
 * drives VisibleRangePoint, and OnRangePoint rebuilds VisibleRange on each frame from a cached
 * start vector plus the animated offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SciChart.Charting.Common.Databinding;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Themes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Charting.Visuals.Events;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// This is a base class for all axes in SciChart.
    /// </summary>
    /// <remarks>
    /// Do not use directly, please derive
    /// </remarks>
    public abstract class AxisCore : TemplatableControl, IAxisCore, IAxisParams, ISuspendable, INotifyPropertyChanged
    {
        /// <summary>
        /// Changing this calls Init with the axis on the new provider, so it can read the axis
        /// later. A null provider is stored without any call, and the previous provider is left as
        /// it was.
        /// </summary>
        public static readonly DependencyProperty TickCoordinatesProviderProperty = DependencyProperty.Register("TickCoordinatesProvider", typeof(ITickCoordinatesProvider), typeof(AxisCore), new PropertyMetadata(null, OnTickCoordinatesProviderChanged));
        /// <summary>
        /// Toggling this replaces TickCoordinatesProvider with a new static or default provider
        /// instance in OnStaticAxisChanged.
        /// </summary>
        public static readonly DependencyProperty IsStaticAxisProperty = DependencyProperty.Register("IsStaticAxis", typeof(bool), typeof(AxisCore), new PropertyMetadata(false, OnStaticAxisChanged));
        /// <summary>
        /// The default is null, and ValidateAxis treats a delta equal to this default as not set.
        /// </summary>
        public static readonly DependencyProperty MajorDeltaProperty = DependencyProperty.Register("MajorDelta", typeof(IComparable), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));
        public static readonly DependencyProperty MinorDeltaProperty = DependencyProperty.Register("MinorDelta", typeof(IComparable), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));
        /// <summary>
        /// The default is 5 minor ticks per major tick.
        /// </summary>
        public static readonly DependencyProperty MinorsPerMajorProperty = DependencyProperty.Register("MinorsPerMajor", typeof(int), typeof(AxisCore), new PropertyMetadata(5, OnDependencyPropertyChanged));
        public static readonly DependencyProperty GrowByProperty = DependencyProperty.Register("GrowBy", typeof(IRange<double>), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));
        /// <summary>
        /// The coerce callback runs before the changed callback. A range that is invalid or too
        /// narrow reaches CoerceVisibleRange first, and the changed callback may later roll it back
        /// to the last accepted range.
        /// </summary>
        public static readonly DependencyProperty VisibleRangeProperty = DependencyProperty.Register("VisibleRange", typeof(IRange), typeof(AxisCore), new PropertyMetadata(null, OnVisibleRangeChanged, OnVisibleRangeCoerceValue));
        /// <summary>
        /// Setting a non-null value starts a 500 ms animation of VisibleRange towards it. Setting
        /// null does nothing.
        /// </summary>
        public static readonly DependencyProperty AnimatedVisibleRangeProperty = DependencyProperty.Register("AnimatedVisibleRange", typeof(IRange), typeof(AxisCore), new PropertyMetadata(null, OnAnimatedVisibleRangeChanged));
        /// <summary>
        /// This holds the animation offset, not a range: X is the change in the start vector's
        /// minimum and Y the change in its maximum, and every change is applied to VisibleRange in
        /// OnRangePoint.
        /// </summary>
        public static readonly DependencyProperty VisibleRangePointProperty = DependencyProperty.Register("VisibleRangePoint", typeof(Point), typeof(AxisCore), new PropertyMetadata(new Point(), OnRangePoint));
        /// <summary>
        /// The default is 10. GetMaxAutoTicks clamps it to at least 1 before use.
        /// </summary>
        public static readonly DependencyProperty MaxAutoTicksProperty = DependencyProperty.Register("MaxAutoTicks", typeof(int), typeof(AxisCore), new PropertyMetadata(10, OnDependencyPropertyChanged));
        /// <summary>
        /// Toggling this re-evaluates MajorDelta and MinorDelta inside an update-suspension scope.
        /// </summary>
        public static readonly DependencyProperty AutoTicksProperty = DependencyProperty.Register("AutoTicks", typeof(bool), typeof(AxisCore), new PropertyMetadata(true, OnAutoTicksChanged));
        public static readonly DependencyProperty TextFormattingProperty = DependencyProperty.Register("TextFormatting", typeof(string), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));
        
        public static readonly DependencyProperty TickTextBrushProperty =
            DependencyProperty.Register("TickTextBrush", typeof(Brush), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));

        public static readonly DependencyProperty CursorTextFormattingProperty =
            DependencyProperty.Register("CursorTextFormatting", typeof(string), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));

        public static readonly DependencyProperty AxisTitleProperty = DependencyProperty.Register("AxisTitle", typeof (string), typeof (AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// This has no change callback, so setting it neither initialises the provider nor asks for
        /// a redraw.
        /// </summary>
        public static readonly DependencyProperty DefaultLabelProviderProperty = DependencyProperty.Register("DefaultLabelProvider", typeof (ILabelProvider), typeof (AxisCore), new PropertyMetadata(null));

        public static readonly DependencyProperty AxisTitleOffsetProperty =
            DependencyProperty.Register("AxisTitleOffset", typeof(double), typeof(AxisCore), new PropertyMetadata(35d, OnDependencyPropertyChanged));

        public static readonly DependencyProperty TickLabelsOffsetProperty =
            DependencyProperty.Register("TickLabelsOffset", typeof(double), typeof(AxisCore), new PropertyMetadata(5d, OnDependencyPropertyChanged));

        public static readonly DependencyProperty DrawMajorTicksProperty =
            DependencyProperty.Register("DrawMajorTicks", typeof(bool), typeof(AxisCore), new PropertyMetadata(true, OnDependencyPropertyChanged));

        public static readonly DependencyProperty DrawMinorTicksProperty =
            DependencyProperty.Register("DrawMinorTicks", typeof(bool), typeof(AxisCore), new PropertyMetadata(true, OnDependencyPropertyChanged));

        public static readonly DependencyProperty DrawLabelsProperty =
            DependencyProperty.Register("DrawLabels", typeof(bool), typeof(AxisCore), new PropertyMetadata(true, OnDependencyPropertyChanged));

        /// <summary>
        /// The default equals the DefaultAxisId constant. A null value is rejected with an
        /// exception in OnIdPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register("Id", typeof(string), typeof(AxisCore), new PropertyMetadata("DefaultAxisId", OnIdPropertyChanged));

        public static readonly DependencyProperty TitleStyleProperty =
            DependencyProperty.Register("TitleStyle", typeof(Style), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// This has no change callback. It is read only when VisibleRange is coerced or changed, so
        /// changing it does not re-check the range already shown.
        /// </summary>
        public static readonly DependencyProperty MinimalZoomConstrainProperty =
            DependencyProperty.Register("MinimalZoomConstrain", typeof(IComparable), typeof(AxisCore), new PropertyMetadata(null));

        /// <summary>
        /// The four tick and grid line styles and AxisBandsFill share OnTickOrGridLineStyleChanged.
        /// It calls the virtual style hook and then the redraw hook.
        /// </summary>
        public static readonly DependencyProperty MajorTickLineStyleProperty =
            DependencyProperty.Register("MajorTickLineStyle", typeof(Style), typeof(AxisCore), new PropertyMetadata(null, OnTickOrGridLineStyleChanged));

        public static readonly DependencyProperty MinorTickLineStyleProperty =
            DependencyProperty.Register("MinorTickLineStyle", typeof(Style), typeof(AxisCore), new PropertyMetadata(null, OnTickOrGridLineStyleChanged));

        public static readonly DependencyProperty MajorGridLineStyleProperty =
            DependencyProperty.Register("MajorGridLineStyle", typeof(Style), typeof(AxisCore), new PropertyMetadata(null, OnTickOrGridLineStyleChanged));

        public static readonly DependencyProperty MinorGridLineStyleProperty =
            DependencyProperty.Register("MinorGridLineStyle", typeof(Style), typeof(AxisCore), new PropertyMetadata(null, OnTickOrGridLineStyleChanged));

        public static readonly DependencyProperty DrawMajorGridLinesProperty =
            DependencyProperty.Register("DrawMajorGridLines", typeof(bool), typeof(AxisCore), new PropertyMetadata(true, OnDependencyPropertyChanged));

        public static readonly DependencyProperty DrawMinorGridLinesProperty =
            DependencyProperty.Register("DrawMinorGridLines", typeof(bool), typeof(AxisCore), new PropertyMetadata(true, OnDependencyPropertyChanged));

        /// <summary>
        /// Turning this on for a polar axis throws from the changed callback, and by then the value
        /// has already been stored.
        /// </summary>
        public static readonly DependencyProperty DrawMajorBandsProperty =
            DependencyProperty.Register("DrawMajorBands", typeof(bool), typeof(AxisCore), new PropertyMetadata(false, OnDrawMajorBandsChanged));

        public static readonly DependencyProperty AxisBandsFillProperty =
            DependencyProperty.Register("AxisBandsFill", typeof(Color), typeof(AxisCore), new PropertyMetadata(default(Color), OnTickOrGridLineStyleChanged));

        public static readonly DependencyProperty TickLabelStyleProperty =
            DependencyProperty.Register("TickLabelStyle", typeof(Style), typeof(AxisCore), new PropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// Changes go through the virtual OnFlipCoordinatesChanged, whose base version only asks
        /// for a redraw.
        /// </summary>
        public static readonly DependencyProperty FlipCoordinatesProperty =
            DependencyProperty.Register("FlipCoordinates", typeof(bool), typeof(AxisCore), new PropertyMetadata(false, OnFlipCoordinatesChanged));
        
        /// <summary>
        /// The default is AutoRange.Once.
        /// </summary>
        public static readonly DependencyProperty AutoRangeProperty =
            DependencyProperty.Register("AutoRange", typeof(AutoRange), typeof(AxisCore), new PropertyMetadata(AutoRange.Once, OnDependencyPropertyChanged));

        /// <summary>
        /// The new provider is initialised with this axis, and the old one is detached by calling
        /// Init with null.
        /// </summary>
        public static readonly DependencyProperty TickProviderProperty = 
            DependencyProperty.Register("TickProvider", typeof(ITickProvider), typeof(AxisCore), new PropertyMetadata(null, OnTickProviderChanged));

        /// <summary>
        /// Only the new provider is initialised. The replaced provider is not detached.
        /// </summary>
        public static readonly DependencyProperty LabelProviderProperty =
            DependencyProperty.Register("LabelProvider", typeof(ILabelProvider), typeof(AxisCore), new PropertyMetadata(null, OnLabelProviderChanged));

        [Obsolete("ZeroRangeGrowBy is no longer used. Please override CoerceZeroRange() method instead.")]
        protected const double ZeroRangeGrowBy = 0.01;

        public const string DefaultAxisId = "DefaultAxisId";

        /// <summary>
        /// Set to true in OnAxisLoaded and to false in OnAxisUnloaded.
        /// </summary>
        protected bool _isLoaded;

        /// <summary>
        /// The last VisibleRange that passed validation and raised a change. The changed callback
        /// restores it when a new value is invalid or narrower than MinimalZoomConstrain.
        /// </summary>
        private IRange _visibleRange;
        /// <summary>
        /// True from the start of a range animation until it completes. It is exposed as
        /// IsAnimating and passed into VisibleRangeChanged event args, and OnRangePoint ignores
        /// animation frames while it is false.
        /// </summary>
        private bool _isRangeRedirected;
        /// <summary>
        /// The start vector of the running animation, in animation space: logarithm exponents for a
        /// logarithmic axis, calendar offsets for a discontinuous date-time axis, or plain min and
        /// max otherwise.
        /// </summary>
        private Point _visibleRangePoint;
        /// <summary>
        /// The storyboard of the running range animation. A new animation stops and replaces it.
        /// </summary>
        private Storyboard _rangeStoryboard;
        private IServiceContainer _services;
        /// <summary>
        /// Can only be set through the explicit IAxisCore.IsXAxis implementation.
        /// </summary>
        private bool _isXAxis;
        /// <summary>
        /// Only stored and read through IsRangeSyncing in this class.
        /// </summary>
        private bool _isRangeSyncing;
        
        /// <summary>
        /// Gets a valid IRange specific to the concrete type of axis, i.e. <see cref="DoubleRange"/> or <see cref="DateRange"/>
        /// </summary>
        public abstract IRange GetUndefinedRange();

        /// <summary>
        /// Gets the pixel size in pixels of the axis, where the axis is aligned
        /// </summary>
        public abstract double GetAxisSize();

        /// <summary>
        /// Gets the maximum range that should be available for pan/scale. By default this is the bounds of the data
        /// </summary>
        /// <returns></returns>
        public abstract IRange GetMaximumRange();

        public abstract double GetAxisOffset();

        /// <summary>
        /// Gets the default non zero range on first rendering.
        /// </summary>
        /// <returns></returns>
        public abstract IRange GetDefaultNonZeroRange();

        /// <summary>
        /// Checks whether specified <paramref name="range"/> is of valid type, e.g. <see cref="DoubleRange"/>
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public abstract bool IsOfValidType(IRange range);

        /// <summary>
        /// GetDataValue and GetCoordinate call this and return NaN when it yields null.
        /// </summary>
        public abstract ICoordinateCalculator<double> GetCurrentCoordinateCalculator();

        #region VisibleRangeChanged Event
        /// <summary>
        /// Backing delegate for the explicit event accessors. OnVisibleRangeChanged reads it to
        /// raise the event.
        /// </summary>
        private EventHandler<VisibleRangeChangedEventArgs> _visibleRangeChanged;

        public event EventHandler<VisibleRangeChangedEventArgs> VisibleRangeChanged
        {
            add { _visibleRangeChanged += value; }
            remove { _visibleRangeChanged -= value; }
        }

        #endregion

        /// <summary>
        /// In this class it is raised only for IsXAxis, through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Event Handlers

        /// <summary>
        /// Handles in-place edits of the current range object. By the time this runs, VisibleRange
        /// already holds the new values, so the old range has to be rebuilt from the event's old
        /// values. The args must be PropertyChangedEventArgsWithValues, because the casts below do
        /// not check the type.
        /// </summary>
        private void VisibleRange_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;

            // Reconstruct the range as it was before this change
            IComparable oldMinimum = VisibleRange.Min, oldMaximum = VisibleRange.Max;

            // Only the side that changed is replaced with its old value. Example: with range
            // 0..10, setting Max to 20 leaves VisibleRange at 0..20 with an OldValue of 10, so the
            // rebuilt old range is 0..10.
            if (propertyName == FullyQualifiedPropertyNameReflector.GetFullName<DoubleRange>(x => x.Min))
            {
                oldMinimum = (IComparable)((PropertyChangedEventArgsWithValues)e).OldValue;
            }
            else if (propertyName == FullyQualifiedPropertyNameReflector.GetFullName<DoubleRange>(x => x.Max))
            {
                oldMaximum = (IComparable)((PropertyChangedEventArgsWithValues)e).OldValue;
            }
            else
            {
                // Any other property name may carry both old bounds as a tuple. If it does not,
                // both old bounds stay equal to the current ones, the ranges compare equal and no
                // event is raised.
                var data = ((PropertyChangedEventArgsWithValues)e).OldValue as Tuple<IComparable, IComparable>;
                if (data != null)
                {
                    oldMinimum = data.Item1;
                    oldMaximum = data.Item2;
                }
            }

            // Builds the old range as the same kind of range as the current VisibleRange.
            var oldRange = RangeFactory.NewWithMinMax(VisibleRange, oldMinimum, oldMaximum);

            // Bindings are refreshed only when a change was really raised. UpdateSource pushes the
            // edited range to the bound source and UpdateTarget reads it back, and both are
            // skipped for bindings with an Explicit update trigger.
            if (RaiseVisibleRangeChanged(VisibleRange, oldRange))
            {
                var bindingExpression = GetBindingExpression(VisibleRangeProperty);
                if (bindingExpression != null && bindingExpression.ParentBinding.UpdateSourceTrigger != UpdateSourceTrigger.Explicit)
                {
                    bindingExpression.UpdateSource();
                    bindingExpression.UpdateTarget();    
                }
            }
        }

        /// <summary>
        /// Validates the new range (this may throw) and returns false without raising anything when
        /// it equals the old one. Otherwise it raises VisibleRangeChanged with the current
        /// animation flag, asks for a redraw and returns true, so the caller knows whether to store
        /// or pass on the range.
        /// </summary>
        private bool RaiseVisibleRangeChanged(IRange newRange, IRange oldRange)
        {
            ValidateRange(newRange);

            if (newRange.Equals(oldRange))
            {
                return false;
            }

            OnVisibleRangeChanged(new VisibleRangeChangedEventArgs(oldRange, newRange, _isRangeRedirected));
            OnDependencyPropertyChanged();

            return true;
        }

        /// <summary>
        /// Throws InvalidOperationException from AssertRangeType for a range type the axis does not
        /// support, and ArgumentException when Min is greater than Max. A range with Min equal to
        /// Max passes here, unlike in IsValidRange.
        /// </summary>
        private void ValidateRange(IRange range)
        {
            AssertRangeType(range);

            if (range.Min.CompareTo(range.Max) > 0)
            {
                throw new ArgumentException(string.Format("VisibleRange.Min ({0}) must not be greater than VisibleRange.Max ({1})", range.Min, range.Max));
            }
        }

        /// <summary>
        /// The delegate is copied to a local first, so an unsubscribe between the null check and
        /// the call cannot leave it null.
        /// </summary>
        protected virtual void OnVisibleRangeChanged(VisibleRangeChangedEventArgs args)
        {
            var handler = _visibleRangeChanged;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// Runs for every animation frame. It posts the work through
        /// DispatcherExtensions.BeginInvokeAlways, so the animation flag and the current range are
        /// checked when the work runs, not when the frame was produced.
        /// </summary>
        private static void OnRangePoint(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var axis = (AxisCore)dependencyObject;
            var offset = (Point)args.NewValue;

            DispatcherExtensions.BeginInvokeAlways(axis.Dispatcher, () =>
            {
                // Once the Completed handler has cleared the flag, queued frames return here, so a
                // late frame cannot overwrite the exact target range.
                if (!axis._isRangeRedirected || axis.VisibleRange == null)
                    return;

                // The offset is relative to the cached start vector. Example: start (0, 10) and
                // target (20, 40) give an animation To of (20, 30), so a frame offset of (10, 15)
                // yields the range 10..25.
                var minimum = axis._visibleRangePoint.X + offset.X;
                var maximum = axis._visibleRangePoint.Y + offset.Y;

                // For a discontinuous date-time axis the vector is in calendar offsets from
                // DateTime.MinValue. They are turned back into date values and then into doubles.
                var dateTimeAxis = axis as DiscontinuousDateTimeAxis;
                if (dateTimeAxis != null)
                {
                    minimum = dateTimeAxis.Calendar.GetValueByOffset(DateTime.MinValue, minimum).ToDouble();
                    maximum = dateTimeAxis.Calendar.GetValueByOffset(DateTime.MinValue, maximum).ToDouble();
                }

                // On a logarithmic axis the vector holds exponents, and Math.Pow restores them. A
                // negative axis puts back the sign that GetRangeVector dropped with Math.Abs.
                // Example: a base-10 negative axis with range -1000..-10 animates the vectors (3,
                // 1), which map back to -1000 and -10.
                if (axis.IsLogarithmicAxis)
                {
                    var sign = axis is NegativeLogarithmicAxis ? -1 : 1;
                    var @base = ((ILogarithmicAxis)axis).LogarithmicBase;

                    minimum = sign * Math.Pow(@base, minimum);
                    maximum = sign * Math.Pow(@base, maximum);
                }

                // A new range of the same runtime type is built on every frame, so each frame
                // passes through coercion and the changed callback like any other assignment.
                axis.VisibleRange = RangeFactory.NewRange(axis.VisibleRange.GetType(), minimum, maximum);
            });
        }

        /// <summary>
        /// Only the new provider is initialised. The previous provider is not told that it was
        /// replaced.
        /// </summary>
        private static void OnTickCoordinatesProviderChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var axis = dependencyObject as AxisCore;

            if (axis != null)
            {
                var provider = args.NewValue as ITickCoordinatesProvider;

                if (provider != null)
                {
                    provider.Init(axis);
                }
            }
        }

        /// <summary>
        /// A null value is ignored. The animation always lasts 500 ms and has no completion
        /// callback.
        /// </summary>
        private static void OnAnimatedVisibleRangeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var axis = (AxisCore) dependencyObject;

            if (args.NewValue != null)
            {
                axis.AnimateVisibleRangeTo((IRange) args.NewValue, TimeSpan.FromMilliseconds(500));
            }
        }

        /// <summary>
        /// Calls from other threads are posted back to the axis dispatcher and handled there with
        /// the same args, because the range checks and SetCurrentValue need the UI thread.
        /// </summary>
        private static void OnVisibleRangeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var axis = (AxisCore)dependencyObject;

            if (!axis.Dispatcher.CheckAccess())
            {
                axis.Dispatcher.BeginInvoke(new Action(() => OnVisibleRangeChanged(dependencyObject, args)));
                return;
            }

            var range = args.OldValue as IRange;
            var newRange = args.NewValue as IRange;

            // The old range object is detached first, whether or not the new value is accepted.
            if (range != null)
                range.PropertyChanged -= axis.VisibleRange_OnPropertyChanged;

            // A null range leaves _visibleRange as it was and raises no event.
            if (newRange == null)
                return;

            // VisibleRange already holds the new value here, so both checks test the new range.
            // Example: with MinimalZoomConstrain 1, a new range 5..5.5 (difference 0.5) is
            // replaced by the last accepted range through SetCurrentValue, which keeps any
            // binding. AssertRangeType then throws if the rejected range was of an unsupported
            // type.
            if (!axis.HasValidVisibleRange || axis.IsVisibleRangeConstrained())
            {
                axis.SetCurrentValue(VisibleRangeProperty, axis._visibleRange);
                axis.AssertRangeType(newRange);
                return;
            }

            // Removing before adding keeps the handler from being attached twice when the same
            // range instance is assigned again.
            newRange.PropertyChanged -= axis.VisibleRange_OnPropertyChanged;
            newRange.PropertyChanged += axis.VisibleRange_OnPropertyChanged;

            // The accepted range is stored only when a change was raised, so assigning an equal
            // range does not update _visibleRange.
            if (axis.RaiseVisibleRangeChanged(newRange, range))
            {
                axis._visibleRange = newRange;
            }
        }

        /// <summary>
        /// Null passes through unchanged. Ranges that are invalid or narrower than
        /// MinimalZoomConstrain go to the virtual CoerceVisibleRange, whose base version returns
        /// them unchanged, so in the base class such ranges are rejected later in the changed
        /// callback.
        /// </summary>
        private static object OnVisibleRangeCoerceValue(DependencyObject d, object baseValue)
        {
            var clipMode = (AxisCore)d;

            var v = baseValue as IRange;

            if (v != null)
            {
                if (!clipMode.IsValidRange(v) || clipMode.IsVisibleRangeConstrained(v))
                    v = clipMode.CoerceVisibleRange(v);
            }

            return v;
        }

        /// <summary>
        /// Only an AxisBase that reports IsPolarAxis is checked. Turning bands on for such an axis
        /// throws, and every other change just asks for a redraw.
        /// </summary>
        private static void OnDrawMajorBandsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AxisBase axis = d as AxisBase;

            if (axis != null && axis.IsPolarAxis && axis.DrawMajorBands)
            {
                throw new NotImplementedException("For Cartesian axes where DrawMajorBands is True, please use the FastBandRenderableSeries.");
            }

            ((AxisCore)d).OnDependencyPropertyChanged();
        }
        
        /// <summary>
        /// Turning this on throws InvalidOperationException for axes implementing ICategoryAxis or
        /// IIndexAxis. Otherwise the TickCoordinatesProvider setter installs a fresh provider, and
        /// its change callback initialises it with this axis.
        /// </summary>
        private static void OnStaticAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as AxisCore;

            if (axis != null)
            {
                var isUnsupported = axis.IsStaticAxis && (axis is ICategoryAxis || axis is IIndexAxis);

                if (isUnsupported)
                {
                    throw new InvalidOperationException("StaticAxis setting available only for IndexAxis or CategoryDateTimeAxis!");
                }

                axis.TickCoordinatesProvider = axis.IsStaticAxis
                    ? (ITickCoordinatesProvider)new StaticTickCoordinatesProvider()
                    : new DefaultTickCoordinatesProvider();
            }
        }

        /// <summary>
        /// InvalidateProperty makes WPF re-evaluate both deltas. The suspension scope holds back
        /// redraw requests until it is disposed, and ResumeUpdates may then redraw once.
        /// </summary>
        private static void OnAutoTicksChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as AxisCore;

            if (axis != null)
            {
                using (axis.SuspendUpdates())
                {
                    axis.InvalidateProperty(MajorDeltaProperty);
                    axis.InvalidateProperty(MinorDeltaProperty);
                }
            }
        }

        /// <summary>
        /// The new provider is initialised before the old one is detached. If d is not an AxisCore,
        /// the new provider receives Init(null) and no redraw is requested.
        /// </summary>
        private static void OnTickProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as AxisCore;
            var tickProviderNew = e.NewValue as ITickProvider;
            if (tickProviderNew != null)
            {
                tickProviderNew.Init(axis);
            }
            var providerOld = e.OldValue as ITickProvider;
            if (providerOld != null)
            {
                providerOld.Init(null);
            }

            if (axis != null)
            {
                axis.OnDependencyPropertyChanged();
            }
            
        }

        /// <summary>
        /// Only the new provider receives Init. The old one keeps whatever axis reference it
        /// already had.
        /// </summary>
        private static void OnLabelProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as AxisCore;

            if (axis != null)
            {
                var labelProviderNew = e.NewValue as ILabelProvider;
                if (labelProviderNew != null)
                {
                    labelProviderNew.Init(axis);
                }

                axis.OnDependencyPropertyChanged();
            }
        }

        /// <summary>
        /// A null Id throws NullReferenceException after the value has been stored. Any other value
        /// goes to the derived OnIdChanged hook and then to a redraw.
        /// </summary>
        private static void OnIdPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var axis = dependencyObject as AxisCore;
            if (axis != null)
            {
                if (args.NewValue == null)
                {
                    throw new NullReferenceException(string.Format("Axis id cannot be set to null, value {0} isn't allowed!", args.NewValue));
                }

                axis.OnIdChanged(args);
                axis.OnDependencyPropertyChanged();
            }
        }

        private static void OnTickOrGridLineStyleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var axis = dependencyObject as AxisCore;
            if (axis != null)
            {
                axis.OnTickOrGridLineStyleChanged();
                axis.OnDependencyPropertyChanged();
            }
        }

        private static void OnFlipCoordinatesChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var axis = dependencyObject as AxisCore;
            if (axis != null)
            {
                axis.OnFlipCoordinatesChanged();
            }
        }
        #endregion

        #region ctor
        
        static AxisCore()
        {
        }
        #endregion

        /// <summary>
        /// Gets or sets the AxisTitle. This is a short string containing an axis name, shown for the axis at high zoom.
        /// </summary>
        public string AxisTitle
        {
            get { return (string) GetValue(AxisTitleProperty); }
            set { SetValue(AxisTitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the offset of the AxisTitle from the chart body. This is typically used when the AxisTitle overlaps the tick labels.  
        /// </summary>
        public double AxisTitleOffset
        {
            get { return (double) GetValue(AxisTitleOffsetProperty); }
            set { SetValue(AxisTitleOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the offset of the TickLabels from the chart body. This is typically used when the AxisTitle overlaps the tick labels.
        /// </summary>
        public double TickLabelsOffset
        {
            get { return (double)GetValue(TickLabelsOffsetProperty); }
            set { SetValue(TickLabelsOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to flip the axis drawing direction. Default False, meaning for a vertical axis Min is at the bottom and Max at the top. Set True to flip and have Min at the top
        /// </summary>
        public bool FlipCoordinates
        {
            get { return (bool) GetValue(FlipCoordinatesProperty); }
            set { SetValue(FlipCoordinatesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the TitleStyle as Style of TextBlock which defines additional data such as Foreground Color and Border Styles which is applied to AxisTitle
        /// </summary>
        public Style TitleStyle
        {
            get { return (Style) GetValue(TitleStyleProperty); }
            set { SetValue(TitleStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text formatting string used to convert axis label values to strings
        /// </summary>
        public string TextFormatting
        {
            get { return (string) GetValue(TextFormattingProperty); }
            set { SetValue(TextFormattingProperty, value); }
        }

        public Brush TickTextBrush
        {
            get { return (Brush) GetValue(TickTextBrushProperty); }
            set { SetValue(TickTextBrushProperty, value); }
        }

        /// <summary>
        /// Gets whether this axis is a category axis
        /// </summary>
        public virtual bool IsCategoryAxis
        {
            get { return false; }
        }

        /// <summary>
        /// The public IsXAxis setter is private, so this explicit interface member is the only way
        /// outside code can set it.
        /// </summary>
        bool IAxisCore.IsXAxis
        {
            get { return IsXAxis; }
            set { IsXAxis = value; }
        }

        /// <summary>
        /// Gets whether this axis is used for x-direction (determines how it is measured in 2D)
        /// </summary>
        public bool IsXAxis
        {
            get { return _isXAxis; }
            // PropertyChanged is raised on every set, even when the value is unchanged.
            private set
            {
                _isXAxis = value;
                OnPropertyChanged("IsXAxis");
            }
        }

        /// <summary>
        /// GrowBy can be set to a value to remove "edging" of the minimum and maximum values. For example GrowBy=0.1 will grow the visible range of the chart by 10% by default, 
        /// ensuring there is always padding above and below your min and max.
        /// </summary>
        [TypeConverter(typeof (StringToDoubleRangeTypeConverter))]
        public IRange<double> GrowBy
        {
            get { return (IRange<double>) GetValue(GrowByProperty); }
            set { SetValue(GrowByProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Major Delta - the distance between Major ticks for this axis (for Auto-ranged axis)
        /// </summary>
        [ShouldNotSerialize]
        public IComparable MajorDelta
        {
            get { return (IComparable)GetValue(MajorDeltaProperty); }
            set { SetValue(MajorDeltaProperty, value); }
        }

        public ILabelProvider LabelProvider
        {
            get { return (ILabelProvider)GetValue(LabelProviderProperty); }
            set { SetValue(LabelProviderProperty, value); }
        }

        public ILabelProvider DefaultLabelProvider
        {
            get { return (ILabelProvider)GetValue(DefaultLabelProviderProperty); }
            protected set { SetValue(DefaultLabelProviderProperty, value); }
        }

        /// <summary>
        /// Only stores the flag.
        /// </summary>
        internal bool IsRangeSyncing
        {
            get { return _isRangeSyncing; }
            set { _isRangeSyncing = value; }
        }

        /// <summary>
        /// Gets a value of an internal flag which is whether the current VisibleRange is being animated
        /// </summary>
        internal bool IsAnimating 
        {
            // True from Begin until the Completed handler of AnimateVisibleRangeTo runs.
            get { return _isRangeRedirected; }
        }

        /// <summary>
        /// Gets or sets the Minor Delta - the distance between Minor ticks for this axis (for Auto-ranged axis)
        /// </summary>
        [ShouldNotSerialize]
        public IComparable MinorDelta
        {
            get { return (IComparable) GetValue(MinorDeltaProperty); }
            set { SetValue(MinorDeltaProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimal size of the axis's visible range. A VisibleRange whose difference is smaller than this value is coerced
        /// </summary>
        public IComparable MinimalZoomConstrain
        {
            get { return (IComparable) GetValue(MinimalZoomConstrainProperty); }
            set { SetValue(MinimalZoomConstrainProperty, value); }
        }

        /// <summary>
        /// When AutoTicks is True, the MinorsPerMajor is the number of minor ticks between Major Ticks
        /// </summary>
        public int MinorsPerMajor
        {
            get { return (int) GetValue(MinorsPerMajorProperty); }
            set { SetValue(MinorsPerMajorProperty, value); }
        }
        
        /// <summary>
        /// When AutoTicks is True, the MaxAutoTicks is the maximum number of Major ticks in this axis
        /// </summary>
        public int MaxAutoTicks
        {
            get { return (int) GetValue(MaxAutoTicksProperty); }
            set { SetValue(MaxAutoTicksProperty, value); }
        }

        /// <summary>
        /// When True the MajorDeltaProperty and MinorDeltaProperty is calculated automatically, otherwise you must 
        /// specify these values manually if overriding CalculateDelta method
        /// </summary>
        public bool AutoTicks
        {
            get { return (bool) GetValue(AutoTicksProperty); }
            set { SetValue(AutoTicksProperty, value); }
        }

        public Style MajorTickLineStyle
        {
            get { return (Style) GetValue(MajorTickLineStyleProperty); }
            set { SetValue(MajorTickLineStyleProperty, value); }
        }

        public Style MinorTickLineStyle
        {
            get { return (Style) GetValue(MinorTickLineStyleProperty); }
            set { SetValue(MinorTickLineStyleProperty, value); }
        }

        public Style MajorGridLineStyle
        {
            get { return (Style) GetValue(MajorGridLineStyleProperty); }
            set { SetValue(MajorGridLineStyleProperty, value); }
        }

        public Style MinorGridLineStyle
        {
            get { return (Style) GetValue(MinorGridLineStyleProperty); }
            set { SetValue(MinorGridLineStyleProperty, value); }
        }

        public bool DrawMinorTicks
        {
            get { return (bool) GetValue(DrawMinorTicksProperty); }
            set { SetValue(DrawMinorTicksProperty, value); }
        }

        public bool DrawLabels
        {
            get { return (bool) GetValue(DrawLabelsProperty); }
            set { SetValue(DrawLabelsProperty, value); }
        }

        public bool DrawMajorTicks
        {
            get { return (bool) GetValue(DrawMajorTicksProperty); }
            set { SetValue(DrawMajorTicksProperty, value); }
        }

        public bool DrawMajorGridLines
        {
            get { return (bool) GetValue(DrawMajorGridLinesProperty); }
            set { SetValue(DrawMajorGridLinesProperty, value); }
        }

        public bool DrawMinorGridLines
        {
            get { return (bool) GetValue(DrawMinorGridLinesProperty); }
            set { SetValue(DrawMinorGridLinesProperty, value); }
        }

        public bool DrawMajorBands
        {
            get { return (bool) GetValue(DrawMajorBandsProperty); }
            set { SetValue(DrawMajorBandsProperty, value); }
        }

        public Color AxisBandsFill
        {
            get { return (Color) GetValue(AxisBandsFillProperty); }
            set { SetValue(AxisBandsFillProperty, value); }
        }

        public AutoRange AutoRange
        {
            get { return (AutoRange) GetValue(AutoRangeProperty); }
            set { SetValue(AutoRangeProperty, value); }
        }

        public ITickProvider TickProvider
        {
            get { return (ITickProvider) GetValue(TickProviderProperty); }
            set { SetValue(TickProviderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the animated VisibleRange. Can be bound from other axis.
        /// </summary>
        [TypeConverter(typeof(StringToDoubleRangeTypeConverter))]
        public IRange AnimatedVisibleRange
        {
            get { return (IRange) GetValue(AnimatedVisibleRangeProperty); }
            set { SetValue(AnimatedVisibleRangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visible range for this axis
        /// </summary>
        [TypeConverter(typeof (StringToDoubleRangeTypeConverter))]
        public IRange VisibleRange
        {
            get { return (IRange) GetValue(VisibleRangeProperty); }
            set { SetValue(VisibleRangeProperty, value); }
        }

        public Style TickLabelStyle
        {
            get { return (Style) GetValue(TickLabelStyleProperty); }
            set { SetValue(TickLabelStyleProperty, value); }
        }

        public string CursorTextFormatting
        {
            get { return (string) GetValue(CursorTextFormattingProperty); }
            set { SetValue(CursorTextFormattingProperty, value); }
        }

        public IServiceContainer Services
        {
            get { return _services; }
            set { _services = value; }
        }

        /// <summary>
        /// A derived axis that returns true here is cast to ILogarithmicAxis in GetRangeVector and
        /// OnRangePoint, so it must implement that interface.
        /// </summary>
        public virtual bool IsLogarithmicAxis { get { return false; } }

        /// <summary>
        /// Delegates to the virtual IsVisibleRangeValid, which in the base class runs IsValidRange
        /// and logs a warning when the range is rejected.
        /// </summary>
        public bool HasValidVisibleRange
        {
            get { return IsVisibleRangeValid(); }
        }

        /// <summary>
        /// Compares VisibleRange with the axis's default non-zero range after
        /// RangeExtensions.ToDefaultRange converts it. VisibleRange must not be null here.
        /// </summary>
        public bool HasDefaultVisibleRange
        {
            get
            {
                var defaultValue = RangeExtensions.ToDefaultRange(GetDefaultNonZeroRange());
                return VisibleRange.Equals(defaultValue);
            }
        }

        /// <summary>
        /// Gets or sets the provider which computes the coordinates of the axis ticks
        /// </summary>
        public ITickCoordinatesProvider TickCoordinatesProvider
        {
            get { return (ITickCoordinatesProvider)GetValue(TickCoordinatesProviderProperty); }
            set { SetValue(TickCoordinatesProviderProperty, value); }
        }

        /// <summary>
        /// When set to <code>true</code> the axis uses a static tick coordinates provider.
        /// </summary>
        public bool IsStaticAxis
        {
            get { return (bool)GetValue(IsStaticAxisProperty); }
            set { SetValue(IsStaticAxisProperty, value); }
        }

        /// <summary>
        /// Read through the GetIsSuspended extension, not from a field of this class.
        /// </summary>
        public bool IsSuspended
        {
            get { return this.GetIsSuspended(); }
        }

        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        #region Method Overrides

        #region Suspend Updates

        public void DecrementSuspend()
        {
        }

        /// <summary>
        /// Suspends notification messages until <see cref="ResumeUpdates"/> is called
        /// </summary>
        /// <returns></returns>
        public IUpdateSuspender SuspendUpdates()
        {
            // Used in a using block, as OnAutoTicksChanged does, so the suspender is disposed at
            // the end of the scope.
            return new UpdateSuspender(this);
        }

        /// <summary>
        /// Notification messages received from <see cref="SuspendUpdates"/> are resume, triggering a re-ticking
        /// to happen
        /// </summary>
        /// <returns></returns>
        public void ResumeUpdates(IUpdateSuspender updateSuspender)
        {
            // Asks for a redraw only when the suspender was set to resume its target on dispose.
            if (updateSuspender.ResumeTargetOnDispose)
                OnDependencyPropertyChanged();
        }

        #endregion

        #region IsValidRange

        /// <summary>
        /// A range is valid only if its type suits the axis, it is defined, it is not zero and Min
        /// is not greater than Max. Example: 10..0 is rejected because Min is greater than Max.
        /// Each rejection writes a warning through SciChartDebugLogger.
        /// </summary>
        public virtual bool IsValidRange(IRange range)
        {
            var isValid = IsOfValidType(range) && range.IsDefined && !range.IsZero && range.Min.CompareTo(range.Max) <= 0;

            if (!isValid)
            {
                SciChartDebugLogger.Instance.WriteLine("Warning! Provided range '{0}' can't be applied to '{1}' as VisibleRange", range, GetType().Name);
            }

            return isValid;
        }
        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// Throws only when AutoTicks is false and both deltas are unusable, meaning non-numeric or
        /// equal to the registered default of null. A single numeric delta is enough to pass. The
        /// numeric check comes first, so Equals is never called on a null delta.
        /// </summary>
        public void ValidateAxis()
        {
            if (!AutoTicks
                && (!IsNumericType(MajorDelta) || MajorDelta.Equals(MajorDeltaProperty.GetMetadata(typeof(AxisCore)).DefaultValue))
                && (!IsNumericType(MinorDelta) || MinorDelta.Equals(MinorDeltaProperty.GetMetadata(typeof(AxisCore)).DefaultValue)))
            {
                throw new InvalidOperationException("When AutoTicks is set to False you need to specify major and minor deltas");
            }
        }

        private bool IsNumericType(IComparable value)
        {
            var res = value != null;

            try
            {
                value.ToDouble();
            }
            catch
            {
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Returns NaN when the axis has no current coordinate calculator.
        /// </summary>
        public virtual IComparable GetDataValue(double pixelCoordinate)
        {
            return GetCurrentCoordinateCalculator()?.GetDataValue(pixelCoordinate) ?? double.NaN;
        }

        public virtual double GetCoordinate(IComparable value)
        {
            return GetCurrentCoordinateCalculator()?.GetCoordinate(value.ToDouble()) ?? double.NaN;
        }

        /// <summary>
        /// Updates the axis ranges, animating the change in size of the axes
        /// </summary>
        /// <param name="to">The to range</param>
        /// <param name="duration">The duration to animate</param>
        /// <param name="onCompleted">The callback to call when the animation is completed</param>
        public void AnimateVisibleRangeTo(IRange to, TimeSpan duration, Action onCompleted = null)
        {
            // A null target throws before any state changes.
            ArgumentGuard.NotNull(to, "toRange");

            // Only a valid current range can be animated from. Otherwise the target is assigned at
            // once and onCompleted runs right away.
            if (HasValidVisibleRange)
            {
                // If range is animating, stop the current animation
                if (_rangeStoryboard != null)
                {
                    _rangeStoryboard.Stop();
                    _rangeStoryboard = null;
                }

                // Cache the current range as the start point of the animation
                _visibleRangePoint = GetRangeVector(VisibleRange);

                // Cache a copy of the target range for the end point
                var tmpTo = GetRangeVector(to);

                // Create an animation (note we animate a Point)
                var ani = new PointAnimation
                {
                    From = new Point(0, 0),
                    To = new Point(tmpTo.X - _visibleRangePoint.X, tmpTo.Y - _visibleRangePoint.Y),
                    Duration = duration,
                    EasingFunction = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 7 }
                };
                // Store current range so we can report it when the animation completes
                var cachedRange = (IRange) VisibleRange.Clone();
                // When the animation ends, FillBehavior.Stop releases VisibleRangePoint from its
                // end value. The exact target is then assigned, because frames may not land on it,
                // and one event is raised that spans the whole animation from the range cached at
                // the start.
                ani.Completed += (o, e) =>
                {
                    ani.FillBehavior = FillBehavior.Stop;

                    // This assignment happens while the flag is still true, so the event raised by
                    // the changed callback is marked as animating. The explicit event two steps
                    // later is marked as not animating.
                    VisibleRange = to;
                    _isRangeRedirected = false;
                    OnVisibleRangeChanged(new VisibleRangeChangedEventArgs(cachedRange, to, _isRangeRedirected));

                    if (onCompleted != null)
                    {
                        onCompleted();
                    }
                };

                // The storyboard duration matches the animation duration, so the storyboard
                // completes together with its only child.
                _rangeStoryboard = new Storyboard {Duration = duration};
                _rangeStoryboard.Children.Add(ani);
                // The animation targets this axis's VisibleRangePoint, so each frame reaches
                // OnRangePoint.
                Storyboard.SetTarget(ani, this);
                Storyboard.SetTargetProperty(ani, new PropertyPath("VisibleRangePoint"));
                // The flag is set before Begin, so the first frames are not discarded in
                // OnRangePoint.
                _isRangeRedirected = true;

                _rangeStoryboard.Begin();
            }
            else
            {
                VisibleRange = to;

                if (onCompleted != null)
                {
                    onCompleted();
                }
            }
        }

        #endregion

        #region Protected Method Overrides

        /// <summary>
        /// The base version only asks for a redraw. Overrides can rebuild line styles first.
        /// </summary>
        protected virtual void OnTickOrGridLineStyleChanged()
        {
            OnDependencyPropertyChanged();                
        }

        /// <summary>
        /// The base version returns the range unchanged, so coercion does not clamp anything unless
        /// a derived axis overrides this.
        /// </summary>
        protected virtual IRange CoerceVisibleRange(IRange newRange)
        {
            return newRange;
        }

        /// <summary>
        /// The base version pads the given range through DateRangePadder.PadRange with this axis.
        /// </summary>
        protected virtual IRange CoerceZeroRange(IRange maximumRange)
        {
            return DateRangePadder.PadRange(this, maximumRange);
        }

        #endregion

        #region Internal Method Overrides

        /// <summary>
        /// Whether the axis can work out its ticks: <see cref="CalculateTicks"/> needs both its tick
        /// provider and its tick coordinates provider.
        /// </summary>
        protected bool CanDrawAxis
        {
            get { return TickProvider != null && TickCoordinatesProvider != null; }
        }

        /// <summary>
        /// CalculateDelta runs first so the tick provider sees current deltas, and both providers
        /// must be set or ArgumentGuard throws. Major ticks are computed only if labels, bands,
        /// major grid lines or major ticks are drawn, and minor ticks only if minor ticks or minor
        /// grid lines are drawn. An empty list is used otherwise. Example: with every major drawing
        /// flag false, GetMajorTicks is never called.
        /// </summary>
        protected virtual TickCoordinates CalculateTicks()
        {
            this.CalculateDelta();

            ArgumentGuard.NotNull(TickProvider, $"{nameof(TickProvider)} can't be null");
            ArgumentGuard.NotNull(TickCoordinatesProvider, $"{nameof(TickCoordinatesProvider)} can't be null");

            IAxisParams axisView = this;

            var ticks = DrawLabels || DrawMajorBands || DrawMajorGridLines || DrawMajorTicks
                ? TickProvider.GetMajorTicks(axisView)
                : new List<double>();

            var minorTicks = DrawMinorTicks || DrawMinorGridLines
                ? TickProvider.GetMinorTicks(axisView)
                : new List<double>();

            return TickCoordinatesProvider.GetTickCoordinates(minorTicks, ticks);
        }

        /// <summary>
        /// Values of zero or below become 1, so the cast to uint never sees a negative number.
        /// </summary>
        protected virtual uint GetMaxAutoTicks()
        {
            return (uint)Math.Max(1, MaxAutoTicks);
        }
        
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the given property
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local so it cannot become null between the check and the
            // call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Throws InvalidOperationException naming both the range type and the axis type.
        /// </summary>
        protected virtual void AssertRangeType(IRange range)
        {
            if (!IsOfValidType(range))
                throw new InvalidOperationException("VisibleRange of type " + range.GetType().FullName + " is not supported by Axis " + GetType().Name);
        }

        /// <summary>
        /// Derived axes can override this to use different validity rules.
        /// </summary>
        protected virtual bool IsVisibleRangeValid()
        {
            return IsValidRange(VisibleRange);
        }
        #endregion

        /// <summary>
        /// Every redraw request in this class ends here, and the derived axis decides what to
        /// recompute.
        /// </summary>
        protected abstract void OnDependencyPropertyChanged();
        
        protected abstract void OnIdChanged(DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Called at the start of CalculateTicks, before the tick provider is queried.
        /// </summary>
        protected abstract void CalculateDelta();

        /// <summary>
        /// Gets the appropriate delta calculator depending on the axis type 
        /// </summary>
        protected abstract IDeltaCalculator GetDeltaCalculator();

        protected virtual void OnFlipCoordinatesChanged()
        {
            OnDependencyPropertyChanged();
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="VisibleRange"/> is smaller than the <see cref="MinimalZoomConstrain"/> value
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsVisibleRangeConstrained()
        {
            return IsVisibleRangeConstrained(VisibleRange);
        }

        /// <summary>
        /// Gets a value indicating whether the <paramref name="newRange"/> is smaller than the <see cref="MinimalZoomConstrain"/> value
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsVisibleRangeConstrained(IRange newRange)
        {
            // A null MinimalZoomConstrain turns the check off. The test is strictly less than, so
            // a range exactly as wide as the limit passes. Example: with a limit of 1, 2..2.5 is
            // constrained and 2..3 is not.
            return MinimalZoomConstrain != null &&
                   newRange.Diff.ToDouble() < MinimalZoomConstrain.ToDouble();
        }

        protected virtual void OnAxisLoaded(object sender, RoutedEventArgs e)
        {
            // OnAxisUnloaded detached the handler, so loading attaches it again. Removing it first
            // prevents a duplicate subscription when Loaded fires more than once.
            _isLoaded = true;

            var range = VisibleRange;
            if (range != null)
            {
                range.PropertyChanged -= VisibleRange_OnPropertyChanged;
                range.PropertyChanged += VisibleRange_OnPropertyChanged;
            }
        }

        protected virtual void OnAxisUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching stops edits to the range object from calling back into an axis that is not
            // loaded.
            _isLoaded = false;

            var range = VisibleRange;
            if (range != null)
            {
                range.PropertyChanged -= VisibleRange_OnPropertyChanged;
            }
        }

        #region Helper Methods

        /// <summary>
        /// Shared static changed callback for most properties. A DependencyObject that is not an
        /// AxisCore is ignored.
        /// </summary>
        protected static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as AxisCore;
            if (axis != null)
            {
                axis.OnDependencyPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a point representing a min/max range for interpolation
        /// </summary>
        /// <param name="inRange"></param>
        /// <returns></returns>
        private Point GetRangeVector(IRange inRange)
        {
            // The range is read as a DoubleRange, so its bounds are doubles whatever the axis
            // type.
            var range = inRange.AsDoubleRange();
            var min = range.Min;
            var max = range.Max;

            // For a discontinuous date-time axis the bounds become calendar offsets from
            // DateTime.MinValue. OnRangePoint reverses this with GetValueByOffset.
            var dateTimeAxis = this as DiscontinuousDateTimeAxis;
            if (dateTimeAxis != null)
            {
                min = dateTimeAxis.Calendar.GetDiffBetweenValues(DateTime.MinValue, min.ToDateTime(), true);
                max = dateTimeAxis.Calendar.GetDiffBetweenValues(DateTime.MinValue, max.ToDateTime(), true);
            }

            // On a logarithmic axis the bounds become exponents of their absolute values, which
            // makes the animation move evenly on a log scale. Example: base 10 and range 1..1000
            // give the vector (0, 3). A zero bound gives negative infinity.
            if (IsLogarithmicAxis)
            {
                var @base = ((ILogarithmicAxis)this).LogarithmicBase;

                min = Math.Log(Math.Abs(min), @base);
                max = Math.Log(Math.Abs(max), @base);
            }

            return new Point(min, max);
        }

        #endregion
    }
}
