/*
 * Abstract base for the axes of a 3D chart surface. It keeps a link to its parent surface and asks
 * that surface to redraw when a watched property changes. It finds the maximum data range from the
 * surface's visible series and builds a coordinate calculator from the surface's world size.
 * ToAxisDescriptor packs ticks, formatted labels, text styles and line styles into an
 * AxisDescriptor for the renderer. It works out ticks under suspended updates, then refreshes the
 * cached line styles. GetTextStyle reuses one shared TextBlock to turn WPF styles into resolved
 * font, size and colour values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting3D.Primitives;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Axis
{
    [TemplatePart(Name = "PART_ContentRoot", Type = typeof(Grid))]
    public abstract class AxisBase3D : AxisCore, IAxis3D
    {
        /// <summary>
        /// Chooses which data range (X, Y or Z) GetMaximumRangeAs reads from each series.
        /// </summary>
        private enum AsAxis
        {
            XAxis,
            YAxis,
            ZAxis
        }

        /// <summary>
        /// Set through ParentSurface, whose setter also takes the surface's Services.
        /// </summary>
        private ISciChart3DSurface _parentSurface;
        /// <summary>
        /// With IsXAxis from the base class, GetMaximumRange checks these in the order X, Y, Z and
        /// throws if none is set. GetAxisSize treats an axis that is neither X nor Y as Z.
        /// </summary>
        private bool _isYAxis;
        private bool _isZAxis;
        /// <summary>
        /// Most properties here register the OnDependencyPropertyChanged callback.
        /// PlaneBorderThickness and PlaneBorderColor register none, so their values are only read
        /// when ToAxisDescriptor next runs.
        /// </summary>
        public static readonly DependencyProperty TickLabelAlignmentProperty = DependencyProperty.Register("TickLabelAlignment", typeof(TextAlignment3D), typeof(AxisBase3D), new PropertyMetadata(TextAlignment3D.ScreenAutoRotated, OnDependencyPropertyChanged));
        public static readonly DependencyProperty PositiveSideClippingProperty = DependencyProperty.Register("PositiveSideClipping", typeof(AxisSideClipping), typeof(AxisBase3D), new PropertyMetadata(AxisSideClipping.Default, OnDependencyPropertyChanged));
        public static readonly DependencyProperty NegativeSideClippingProperty = DependencyProperty.Register("NegativeSideClipping", typeof(AxisSideClipping), typeof(AxisBase3D), new PropertyMetadata(AxisSideClipping.Default, OnDependencyPropertyChanged));
        public static readonly DependencyProperty PlaneBorderThicknessProperty = DependencyProperty.Register("PlaneBorderThickness", typeof(double), typeof(AxisBase3D), new PropertyMetadata(5.0));
        public static readonly DependencyProperty PlaneBorderColorProperty = DependencyProperty.Register("PlaneBorderColor", typeof(Color), typeof(AxisBase3D), new PropertyMetadata(Color.FromRgb(127, 127, 127)));
        /// <summary>
        /// new Color() has all channels at zero, so by default the plane background is fully
        /// transparent.
        /// </summary>
        public static readonly DependencyProperty AxisPlaneBackgroundFillProperty = DependencyProperty.Register("AxisPlaneBackgroundFill", typeof(Color), typeof(AxisBase3D), new PropertyMetadata(new Color(), OnDependencyPropertyChanged));
        public static readonly DependencyProperty LabelDepthTestEnabledProperty = DependencyProperty.Register("LabelDepthTestEnabled", typeof(bool), typeof(AxisBase3D), new PropertyMetadata(true, OnDependencyPropertyChanged));
        public static readonly DependencyProperty IsLabelCullingEnabledProperty = DependencyProperty.Register("IsLabelCullingEnabled", typeof(bool), typeof(AxisBase3D), new PropertyMetadata(true, OnDependencyPropertyChanged));
        public static readonly DependencyProperty AxisTitleOrientationProperty = DependencyProperty.Register("AxisTitleOrientation", typeof(AxisTitleOrientation3D), typeof(AxisBase3D), new PropertyMetadata(AxisTitleOrientation3D.Auto, OnDependencyPropertyChanged));
        public static readonly DependencyProperty TickLabelOrientationProperty = DependencyProperty.Register("TickLabelOrientation", typeof(TickLabelOrientation3D), typeof(AxisBase3D), new PropertyMetadata(TickLabelOrientation3D.Auto, OnDependencyPropertyChanged));
        public static readonly DependencyProperty DrawTitleProperty = DependencyProperty.Register("DrawTitle", typeof(bool), typeof(AxisBase3D), new PropertyMetadata(true, OnDependencyPropertyChanged));

        /// <summary>
        /// Cached line styles, rebuilt by RefreshGridLineStyles. Each is passed back to
        /// LineStyle.FromStyle as the previous value.
        /// </summary>
        private LineStyle _majorGridLineStyle;
        private LineStyle _majorTickLineStyle;
        private LineStyle _minorGridLineStyle;
        private LineStyle _minorTickLineStyle;

        /// <summary>
        /// One Line per style kind, used only as the element that LineStyle.FromStyle reads its
        /// style through.
        /// </summary>
        private readonly Line _minorTickLine;
        private readonly Line _majorTickLine;
        private readonly Line _minorGridLine;
        private readonly Line _majorGridLine;

        /// <summary>
        /// Overrides inherited metadata so that visibility and font changes also run the change
        /// callback. It also sets 3D defaults of 15 for the tick label offset and 25 for the title
        /// offset.
        /// </summary>
        static AxisBase3D()
        {
            VisibilityProperty.OverrideMetadata(typeof(AxisBase3D), new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
            FontFamilyProperty.OverrideMetadata(typeof(AxisBase3D), new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
            FontSizeProperty.OverrideMetadata(typeof(AxisBase3D), new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
            FontWeightProperty.OverrideMetadata(typeof(AxisBase3D), new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
            TickLabelsOffsetProperty.OverrideMetadata(typeof(AxisBase3D), new FrameworkPropertyMetadata(15.0, OnDependencyPropertyChanged));
            AxisTitleOffsetProperty.OverrideMetadata(typeof(AxisBase3D), new FrameworkPropertyMetadata(25.0, OnDependencyPropertyChanged));
        }

        /// <summary>
        /// Shared scratch element. Each GetTextStyle call replaces its Style and DataContext, so
        /// calls must not overlap.
        /// </summary>
        private TextBlock _stylingTextBlock = new TextBlock();

        protected AxisBase3D()
        {
            // Derived axes keep AxisBase3D as their style key, so they all share its default
            // template.
            DefaultStyleKey = typeof(AxisBase3D);

            _majorGridLine = new Line();
            _minorTickLine = new Line();
            _majorTickLine = new Line();
            _minorGridLine = new Line();
        }

        /// <summary>
        /// Set to true by OnDependencyPropertyChanged; nothing in this class resets it.
        /// </summary>
        public bool HasChanges { get; set; }

        /// <summary>
        /// Services is copied only for a non-null surface that has services. Setting null leaves
        /// the previous Services in place.
        /// </summary>
        public ISciChart3DSurface ParentSurface
        {
            get { return _parentSurface; }
            set
            {
                _parentSurface = value;

                if (_parentSurface != null && _parentSurface.Services != null)
                {
                    Services = _parentSurface.Services;
                }

                OnPropertyChanged("ParentSurface");
            }
        }

        public bool IsYAxis
        {
            get { return _isYAxis; }
            set
            {
                _isYAxis = value;
                OnPropertyChanged("IsYAxis");
            }
        }

        public bool IsZAxis
        {
            get { return _isZAxis; }
            set
            {
                _isZAxis = value;
                OnPropertyChanged("IsZAxis");
            }
        }

        public Color AxisPlaneBackgroundFill
        {
            get { return (Color)GetValue(AxisPlaneBackgroundFillProperty); }
            set
            {
                SetValue(AxisPlaneBackgroundFillProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the axis label will be affected by depth test. Useful with projected/screen rotation paradigms.
        /// Default is true
        /// </summary>
        [Obsolete("LabelDepthTestEnabled is obsolete now")]
        public bool LabelDepthTestEnabled
        {
            get { return (bool)GetValue(LabelDepthTestEnabledProperty); }
            set { SetValue(LabelDepthTestEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the positive off-axis side wall should be clipped at the high axis value
        /// </summary>
        public AxisSideClipping PositiveSideClipping
        {
            get { return (AxisSideClipping)GetValue(PositiveSideClippingProperty); }
            set { SetValue(PositiveSideClippingProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the negative off-axis side wall should be clipped at the low axis value
        /// </summary>
        public AxisSideClipping NegativeSideClipping
        {
            get { return (AxisSideClipping)GetValue(NegativeSideClippingProperty); }
            set { SetValue(NegativeSideClippingProperty, value); }
        }

        [Obsolete("Please use TickLabelOrientation and AxisTitleOrientation instead.")]
        public TextAlignment3D TickLabelAlignment
        {
            get { return (TextAlignment3D)GetValue(TickLabelAlignmentProperty); }
            set { SetValue(TickLabelAlignmentProperty, value); }
        }

        public double PlaneBorderThickness 
        {
            get { return (double) GetValue(PlaneBorderThicknessProperty); }
            set { SetValue(PlaneBorderThicknessProperty, value); }    
        }

        public Color PlaneBorderColor
        {
            get { return (Color) GetValue(PlaneBorderColorProperty); }
            set { SetValue(PlaneBorderColorProperty,value); }
        }

        /// <summary>
        /// Gets or sets whether label culling is enabled for the axis. If false, you may get overlapping labels.
        /// </summary>
        public bool IsLabelCullingEnabled
        {
            get { return (bool)GetValue(IsLabelCullingEnabledProperty); }
            set { SetValue(IsLabelCullingEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the axis title orientation
        /// </summary>
        public AxisTitleOrientation3D AxisTitleOrientation
        {
            get { return (AxisTitleOrientation3D) GetValue(AxisTitleOrientationProperty); }
            set { SetValue(AxisTitleOrientationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tick label orientation
        /// </summary>
        public TickLabelOrientation3D TickLabelOrientation
        {
            get { return (TickLabelOrientation3D)GetValue(TickLabelOrientationProperty); }
            set { SetValue(TickLabelOrientationProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether to draw the axis title
        /// </summary>
        public bool DrawTitle
        {
            get { return (bool)GetValue(DrawTitleProperty); }
            set { SetValue(DrawTitleProperty, value); }
        }

        /// <summary>
        /// Has the static callback signature, so it can be passed to PropertyMetadata to route
        /// changes to the instance handler.
        /// </summary>
        protected static void InvalidateParent(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AxisBase3D) d).OnDependencyPropertyChanged();
        }

        /// <summary>
        /// Marks the axis as changed and asks the parent surface for a new frame. Without a parent
        /// surface only the flag is set.
        /// </summary>
        protected override void OnDependencyPropertyChanged()
        {
            HasChanges = true;
            InvalidateParentSurface();
        }

        /// <summary>
        /// An Id change only raises PropertyChanged. It does not set HasChanges or invalidate the
        /// surface.
        /// </summary>
        protected override void OnIdChanged(DependencyPropertyChangedEventArgs args)
        {
            OnPropertyChanged("Id");
        }

        /// <summary>
        /// With AutoTicks, the major and minor deltas are worked out from the visible range; they
        /// are set with the axis suspended, so that setting them doesn't ask for another frame.
        /// </summary>
        protected override void CalculateDelta()
        {
            // When the early return is taken, the current MajorDelta and MinorDelta are kept
            // unchanged.
            if (!AutoTicks || !IsVisibleRangeValid())
            {
                return;
            }

            var delta = GetDeltaCalculator().GetDeltaFromRange(VisibleRange.Min, VisibleRange.Max, MinorsPerMajor, GetMaxAutoTicks());
            using (var suspender = SuspendUpdates())
            {
                suspender.ResumeTargetOnDispose = false;
                SetCurrentValue(MajorDeltaProperty, delta.MajorDelta);
                SetCurrentValue(MinorDeltaProperty, delta.MinorDelta);
            }
        }

        /// <summary>
        /// Makes sure VisibleRange is never null after templating. SetCurrentValue is used so that
        /// any binding on it is not replaced.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (VisibleRange == null) SetCurrentValue(VisibleRangeProperty, GetUndefinedRange());
        }

        public void InvalidateParentSurface()
        {
            if (ParentSurface != null) ParentSurface.InvalidateElement();
        }

        /// <summary>
        /// Unions the data ranges of the visible series for this axis, widens a zero-width result,
        /// then applies GrowBy. For example, X ranges [0,10] and [5,20] give [0,20] before GrowBy.
        /// If nothing defined comes out, it falls back to the visible range or a default non-zero
        /// range.
        /// </summary>
        public override IRange GetMaximumRange()
        {
            // Placeholder that the final check swaps for currentRange if it stays undefined.
            IRange maxRange = new DoubleRange(double.NaN, double.NaN);

            if (ParentSurface != null
                && !ParentSurface.RenderableSeries.IsNullOrEmpty())
            {
                AsAxis asAxis;
                
                if (IsXAxis) asAxis = AsAxis.XAxis;
                else if (IsYAxis) asAxis = AsAxis.YAxis;
                else if (IsZAxis) asAxis = AsAxis.ZAxis;
                else throw new InvalidOperationException("IsXAxis, IsYAxis and IsZAxis flag are not set");

                // The ?? keeps the placeholder when no visible series has data or a defined range.
                maxRange = GetMaximumRangeAs(ParentSurface.RenderableSeries, asAxis) ?? maxRange;

                if (maxRange.IsZero) maxRange = CoerceZeroRange(maxRange);

                if (GrowBy != null)
                {
                    // Linear axes pass base 0. The cast requires any logarithmic axis deriving
                    // from this class to implement ILogarithmicAxis3D.
                    var @base = IsLogarithmicAxis ? ((ILogarithmicAxis3D)this).LogarithmicBase : 0.0;
                    maxRange = maxRange.GrowBy(GrowBy.Min, GrowBy.Max, IsLogarithmicAxis, @base);
                }
            }

            // Worked out every time, even when maxRange turns out to be used.
            IRange currentRange = VisibleRange != null && VisibleRange.IsDefined
                ? VisibleRange.AsDoubleRange()
                : GetDefaultNonZeroRange().AsDoubleRange().AsValidRange();

            return (maxRange == null || !maxRange.IsDefined) ? currentRange.AsDoubleRange() : maxRange;
        }

        /// <summary>
        /// The axis length is the surface's world dimension along this axis, and 0 when there is no
        /// parent surface.
        /// </summary>
        public override double GetAxisSize()
        {
            if (ParentSurface == null) return 0;

            if (IsXAxis) return (ParentSurface.WorldDimensions.X);
            else return ((IsYAxis) ? ParentSurface.WorldDimensions.Y : ParentSurface.WorldDimensions.Z);
        }

        public override double GetAxisOffset()
        {
            return 0;
        }

        /// <summary>
        /// Uses the factory registered in Services when one is available, otherwise a new
        /// CoordinateCalculatorFactory.
        /// </summary>
        public override ICoordinateCalculator<double> GetCurrentCoordinateCalculator()
        {
            return (Services == null ? new CoordinateCalculatorFactory() : Services.GetService<ICoordinateCalculatorFactory>()).New(GetAxis3DParams());
        }

        /// <summary>
        /// A null VisibleRange gives 0..0. Every axis is described as a horizontal X axis with no
        /// GrowBy, so only FlipCoordinates, size and visible limits vary between X, Y and Z.
        /// </summary>
        public virtual AxisParams GetAxis3DParams()
        {
            var vMax = 0d;
            var vMin = 0d;
            var visibleRange = VisibleRange;

            if (visibleRange != null)
            {
                vMax = visibleRange.AsDoubleRange().Max;
                vMin = visibleRange.AsDoubleRange().Min;
            }
                
            var axisSize = GetAxisSize();

            return new AxisParams
                   {
                       FlipCoordinates = FlipCoordinates,
                       AxisSize = axisSize,
                       Offset = GetAxisOffset(),
                       VisibleMax = vMax,
                       VisibleMin = vMin,
                       Growby = 0,
                       IsXAxis = true,
                       IsHorizontalAxis = true
                   };
        }

        /// <summary>
        /// Builds the complete description of this axis for the renderer. Tick and label lists stay
        /// empty when the axis is suspended, has an invalid visible range or cannot draw. Styles,
        /// colours and flags are filled in either way.
        /// </summary>
        public virtual IAxisDescriptor ToAxisDescriptor()
        {
            TickCoordinates tickCoords = new TickCoordinates();

#pragma warning disable 612,618            
            var labelProvider = LabelProvider ?? DefaultLabelProvider;

            if (labelProvider == null) throw new InvalidOperationException("The Axis requires a LabelProvider to format text labels. Please set the AxisBase3D.LabelProvider property to a valid LabelProvider");

            if (!IsSuspended && IsVisibleRangeValid() && CanDrawAxis)
            {
                // Ticks are computed with updates suspended and not resumed on dispose, so changes
                // made while computing them do not trigger another redraw.
                using (var suspender = SuspendUpdates())
                {
                    suspender.ResumeTargetOnDispose = false;
                    // Called before CalculateTicks, so the provider is prepared before labels are
                    // formatted below.
                    labelProvider.OnBeginAxisDraw();
                    tickCoords = CalculateTicks();
                }
            }
#pragma warning restore 612,618

            var axisDescriptor = new AxisDescriptor();
            // The DPI factor is passed into both text styles so the renderer can scale font sizes.
            var dpiScale = DeviceCaps.GetScalingFactor(this);

            // A hidden axis loses its title, ticks and labels. Grid lines and bands still follow
            // their own flags, since those do not check Visibility.
            axisDescriptor.AxisTitle = (Visibility == Visibility.Visible) ? AxisTitle : null;
            axisDescriptor.DrawTitle = (Visibility == Visibility.Visible) && DrawTitle;
            // Negative offsets are clamped, so an AxisTitleOffset of -10 is sent as 0.
            axisDescriptor.TitleOffset = System.Math.Max(0, (float) AxisTitleOffset);
            axisDescriptor.TitleOrientation = AxisTitleOrientation;
            axisDescriptor.TickLabelOrientation = TickLabelOrientation;
            axisDescriptor.TickLabelsOffset = System.Math.Max(0, (float) TickLabelsOffset);
            axisDescriptor.IsLabelCullingEnabled = IsLabelCullingEnabled;
            axisDescriptor.HasFlippedCoordinates = FlipCoordinates;

            axisDescriptor.TitleStyle = GetTextStyle(dpiScale, TitleStyle);
            axisDescriptor.LabelStyle = GetTextStyle(dpiScale, TickLabelStyle);

            axisDescriptor.MajorCoordinates.AddRange(tickCoords.MajorTickCoordinates);
            axisDescriptor.MinorCoordinates.AddRange(tickCoords.MinorTickCoordinates);
            // Labels are formatted with the provider checked above, so DefaultLabelProvider serves too.
            axisDescriptor.TickLabels.AddRange(tickCoords.MajorTicks.Select(x => labelProvider.FormatLabel(x)));
            axisDescriptor.AxisSize = (float)GetAxisSize();

            // Refreshed on every build, so the current theme and line styles are always read.
            RefreshGridLineStyles();

            axisDescriptor.MajorLineStyle = _majorGridLineStyle;
            axisDescriptor.MajorTickStyle = _majorTickLineStyle;
            axisDescriptor.MinorLineStyle = _minorGridLineStyle;
            axisDescriptor.MinorTickStyle = _minorTickLineStyle;
            axisDescriptor.DrawMajorGridLines = DrawMajorGridLines;
            axisDescriptor.DrawMinorGridLines = DrawMinorGridLines;

            axisDescriptor.DrawMajorTicks = (Visibility == Visibility.Visible) && DrawMajorTicks;
            axisDescriptor.DrawMinorTicks = (Visibility == Visibility.Visible) && DrawMinorTicks;
            axisDescriptor.DrawBands      = DrawMajorBands;
            axisDescriptor.DrawLabels = (Visibility == Visibility.Visible) && DrawLabels;
            // Always true, whatever the LabelDepthTestEnabled property holds.
            axisDescriptor.LabelDepthTestEnabled = true;

            axisDescriptor.BandColor = AxisBandsFill;
            axisDescriptor.BackgroundColor = AxisPlaneBackgroundFill;
            axisDescriptor.IsVisible = Visibility == Visibility.Visible;

            axisDescriptor.BorderThickness = (float) PlaneBorderThickness;
            axisDescriptor.BorderColor = PlaneBorderColor;

            return axisDescriptor;
        }

        /// <summary>
        /// Starts from the axis's own font and TickTextBrush colour. Then, for each FontFamily,
        /// FontSize, Foreground or Background setter declared directly in wpfStyle, it takes the
        /// value resolved on the styled TextBlock. Setters that come only from a BasedOn style do
        /// not match the loop, so they keep the axis defaults.
        /// </summary>
        internal TextStyle GetTextStyle(float dpiScaling, Style wpfStyle, Brush themedBackgroundColor = null)
        {
            var hasProperFontSize = false;
            // themedBackgroundColor defaults to null when the caller passes no brush.
            var elementStyle = new TextStyle()
            {
                FontFamily = FontFamily.ToString(),
                FontSize = (float)FontSize,
                Foreground = TickTextBrush.ExtractColor(),
                DpiScaling = dpiScaling,
                Alignment = Primitives.TextAlignment.ScreenAutoRotated,
                BackgroundColor = themedBackgroundColor.ExtractColor(),
            };

            if (wpfStyle != null)
            {
                // A style whose FontSize is 0 or less cannot be applied as it stands. A style based
                // on it with FontSize 0.5 is measured instead, leaving the user's style unchanged,
                // and the text then gets size 0 and transparent colours, so it is hidden.
                hasProperFontSize = IsFontSizeValid(wpfStyle);
                if (hasProperFontSize)
                {
                    _stylingTextBlock.DataContext = this;
                    _stylingTextBlock.Style = wpfStyle;
                    // Measuring applies the style, so bindings and resource references in it
                    // resolve against this axis as DataContext.
                    _stylingTextBlock.MeasureArrange();
                }
                else
                {
                    _stylingTextBlock.DataContext = this;
                    // For example, a FontSize setter of -2 makes the font size 0 and both colours
                    // transparent. FontFamily is still read from the TextBlock.
                    _stylingTextBlock.Style = new Style(wpfStyle.TargetType, wpfStyle) { Setters = { new Setter(FontSizeProperty, 0.5) } };
                    _stylingTextBlock.MeasureArrange();
                }

                // Only plain Setter entries are read; triggers and other setter kinds are skipped.
                foreach (var setter in wpfStyle.Setters.OfType<Setter>())
                {
                    var propertyName = setter.Property.Name;
                    switch (propertyName)
                    {
                        case "FontFamily":
                            elementStyle.FontFamily = _stylingTextBlock.FontFamily.ToString();
                            break;
                        case "FontSize":
                            elementStyle.FontSize = hasProperFontSize ? (float)_stylingTextBlock.FontSize : 0;
                            break;
                        case "Foreground":
                            elementStyle.Foreground = hasProperFontSize ? _stylingTextBlock.Foreground.ExtractColor() : System.Windows.Media.Colors.Transparent;
                            break;
                        case "Background":
                            elementStyle.BackgroundColor = hasProperFontSize ? _stylingTextBlock.Background.ExtractColor() : System.Windows.Media.Colors.Transparent;
                            break;
                    }
                }
            }

            return elementStyle;
        }

        /// <summary>
        /// Returns false only for a literal FontSize of 0 or less. A missing setter, a Binding or a
        /// resource reference counts as valid, since its value is not known until the style is applied.
        /// </summary>
        private bool IsFontSizeValid(Style wpfStyle)
        {
            // Setters are matched by property identity against FontSizeProperty. Only the first
            // such setter is checked.
            var fontSizeSetter = wpfStyle.Setters.OfType<Setter>().FirstOrDefault(x => x.Property == FontSizeProperty);
            var fontSize = fontSizeSetter?.Value;
            if (fontSize is double size)
            {
                // Written as !(size <= 0), so a NaN size counts as valid: NaN <= 0 is false.
                return !(size <= 0);
            }
            return true;
        }

        /// <summary>
        /// Styles are rebuilt before the base handler runs, so the base handler already sees the
        /// new cached values.
        /// </summary>
        protected override void OnTickOrGridLineStyleChanged()
        {
            RefreshGridLineStyles();
            base.OnTickOrGridLineStyleChanged();
        }

        /// <summary>
        /// Only visible series with a DataSeries and a defined range count. Returns null when none
        /// qualifies, which GetMaximumRange treats as no data.
        /// </summary>
        private IRange GetMaximumRangeAs(IList<IRenderableSeries3D> rSeries, AsAxis asAxis)
        {
            IRange maxRange = null;

            foreach (var series in rSeries.Where(x => x.IsVisible && x.DataSeries != null))
            {
                var range = asAxis == AsAxis.XAxis  ? series.DataSeries.XRange :
                            asAxis == AsAxis.YAxis  ? series.DataSeries.YRange :
                            series.DataSeries.ZRange;

                if (range != null && range.IsDefined)
                {
                    var dRange = range.AsDoubleRange();
                    // The first range is used as it is. Each later one is unioned in, so the
                    // result spans the lowest minimum and the highest maximum.
                    maxRange = (maxRange == null) ? dRange : dRange.Union(maxRange);
                }
            }

            return maxRange;
        }

        /// <summary>
        /// Uses the theme attached to this axis, so theme defaults fill in anything a user style
        /// leaves unset.
        /// </summary>
        private void RefreshGridLineStyles()
        {
            var theme = ThemeManager.GetTheme(this);

            _majorGridLineStyle = LineStyle.FromStyle(_majorGridLine, _majorGridLineStyle, MajorGridLineStyle, theme);
            _minorGridLineStyle = LineStyle.FromStyle(_minorGridLine, _minorGridLineStyle, MinorGridLineStyle, theme);

            _majorTickLineStyle = LineStyle.FromStyle(_majorTickLine, _majorTickLineStyle, MajorTickLineStyle, theme);
            _minorTickLineStyle = LineStyle.FromStyle(_minorTickLine, _minorTickLineStyle, MinorTickLineStyle, theme);
        }

        #region IAxis3D Members

        /// <summary>
        /// Explicit interface members forwarding to the inherited control font properties, so
        /// IAxis3D callers change the same values.
        /// </summary>
        FontFamily IAxis3D.FontFamily
        {
            get { return FontFamily; }
            set { FontFamily = value; }
        }

        double IAxis3D.FontSize
        {
            get { return FontSize; }
            set { FontSize = value; }
        }

        #endregion
    }
}
