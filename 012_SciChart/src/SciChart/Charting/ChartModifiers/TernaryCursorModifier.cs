using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Charting.Themes;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Provides the ability to track the mouse cursor on the ternary surface and display X,Y,Z and tooltips for all series on that plot
    /// </summary>
    public class TernaryCursorModifier : TernaryTooltipModifierBase
    {
        #region Attached dependency properties

        /// <summary>
        /// Defines the attached property to get/set the <see cref="DataTemplate"/> used for the axis label (i.e. on the X or Y axis)
        /// </summary>
        public static readonly DependencyProperty AxisLabelTemplateProperty =
            DependencyProperty.RegisterAttached("AxisLabelTemplate", typeof (DataTemplate), typeof (TernaryCursorModifier), new PropertyMetadata(null));

        /// <summary>
        /// Defines the attached property to get/set the <see cref="Style"/> of the containter of the axis label (i.e. on the X or Y axis)
        /// </summary>
        public static readonly DependencyProperty AxisLabelContainerStyleProperty =
            DependencyProperty.RegisterAttached("AxisLabelContainerStyle", typeof (Style), typeof (TernaryCursorModifier), new PropertyMetadata(null));

        /// <summary>
        /// Defines the attached property to get/set the actual <see cref="AxisLabelControl"/> displayed on an axis (i.e X or Y).
        /// This can be used to set properties on the label for individual modifiers
        /// </summary>
        [UsedImplicitly]
        public static readonly DependencyProperty AxisLabelProperty =
            DependencyProperty.RegisterAttached("AxisLabel", typeof (AxisLabelControl), typeof (TernaryCursorModifier), new PropertyMetadata(null));

        /// <summary>
        /// Helper static method to set the attached property on a <see cref="DependencyObject"/> instance (such as <see cref="TernaryCursorModifier"/> or <see cref="ISciChartTernarySurface"/>
        /// </summary>
        /// <param name="axis">The <see cref="DependencyObject"/> instance to apply the attached property to</param>
        /// <param name="value">The value to set</param>
        public static void SetAxisLabelTemplate(DependencyObject axis, DataTemplate value)
        {
            axis.SetValue(AxisLabelTemplateProperty, value);
        }

        /// <summary>
        /// Helper static method to get the attached property from a <see cref="DependencyObject"/> instance (such as <see cref="TernaryCursorModifier"/> or <see cref="ISciChartTernarySurface"/>
        /// </summary>
        /// <param name="axis">The <see cref="DependencyObject"/> instance to apply the attached property to</param>
        /// <returns>The value of the attached property on this instance</returns>
        public static DataTemplate GetAxisLabelTemplate(DependencyObject axis)
        {
            return (DataTemplate) axis.GetValue(AxisLabelTemplateProperty);
        }

        /// <summary>
        /// Helper static method to set the attached property on a <see cref="DependencyObject"/> instance (such as <see cref="TernaryCursorModifier"/> or <see cref="ISciChartTernarySurface"/>
        /// </summary>
        /// <param name="axis">The <see cref="DependencyObject"/> instance to apply the attached property to</param>
        /// <param name="value">The value to set</param>
        public static void SetAxisLabelContainerStyle(DependencyObject axis, Style value)
        {
            axis.SetValue(AxisLabelContainerStyleProperty, value);
        }

        /// <summary>
        /// Helper static method to get the attached property from a <see cref="DependencyObject"/> instance (such as <see cref="TernaryCursorModifier"/> or <see cref="ISciChartTernarySurface"/>
        /// </summary>
        /// <param name="axis">The <see cref="DependencyObject"/> instance to apply the attached property to</param>
        /// <returns>The value of the attached property on this instance</returns>
        public static Style GetAxisLabelContainerStyle(DependencyObject axis)
        {
            return (Style) axis.GetValue(AxisLabelContainerStyleProperty);
        }

        /// <summary>
        /// Helper static method to set the attached property on a <see cref="DependencyObject"/> instance (such as <see cref="TernaryCursorModifier"/> or <see cref="ISciChartTernarySurface"/>
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> instance to apply the attached property to</param>
        /// <param name="value">The value to set</param>
        protected static void SetAxisLabel(DependencyObject element, AxisLabelControl value)
        {
            element.SetValue(AxisLabelProperty, value);
        }

        /// <summary>
        /// Helper static method to get the attached property from a <see cref="DependencyObject"/> instance (such as <see cref="TernaryCursorModifier"/> or <see cref="ISciChartTernarySurface"/>
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> instance to apply the attached property to</param>
        /// <returns>The value of the attached property on this instance</returns>
        protected static AxisLabelControl GetAxisLabel(DependencyObject element)
        {
            return (AxisLabelControl) element.GetValue(AxisLabelProperty);
        }
        #endregion

        Line lineX, lineY, lineZ;
        Ellipse dataPoint;

        private readonly TemplatableControl _axisLabelOnMasterSurface;
        private AxisInfo _xAxisInfo;
        private AxisInfo _yAxisInfo;
        private AxisInfo _zAxisInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="TernaryCursorModifier"/>
        /// </summary>
        public TernaryCursorModifier()
        {
            // The default style key lets the theme supply a style for this modifier type.
            DefaultStyleKey = typeof (TernaryCursorModifier);
            // This starts with an empty series collection, so bindings to SeriesData find a list
            // instead of null.
            SetCurrentValue(SeriesDataProperty, new ChartDataObject() { SeriesInfo = new ObservableCollection<SeriesInfo>() });
            AxisInfoContainer = new DelayedActionTimer();
            _axisLabelOnMasterSurface = CreateFromTemplate<CursorLabelControl>(null, this);
        }

        /// <summary>
        /// Gets or sets the <see cref="AxisInfo"/> of the X-Axis on this modifier
        /// </summary>
        public AxisInfo XAxisInfo
        {
            get
            {
                return _xAxisInfo;
            }
            set
            {
                _xAxisInfo = value;
                OnPropertyChanged("XAxisInfo");
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="AxisInfo"/> of the Z-Axis on this modifier
        /// </summary>
        public AxisInfo ZAxisInfo
        {
            get
            {
                return _zAxisInfo;
            }
            set
            {
                _zAxisInfo = value;
                OnPropertyChanged("ZAxisInfo");
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="AxisInfo"/> of the Y-Axis on this modifier
        /// </summary>
        public AxisInfo YAxisInfo
        {
            get
            {
                return _yAxisInfo;
            }
            set
            {
                _yAxisInfo = value;
                OnPropertyChanged("YAxisInfo");
            }
        }

        /// <summary>
        /// Method to get the axis label template on an axis (i.e  X or Y)
        /// </summary>
        /// <returns>A <see cref="DataTemplate"/> instance</returns>
        protected DataTemplate GetLabelOnAxisTemplate(TernaryAxisBase axis)
        {
            return GetAxisLabelTemplate(axis);
        }

        /// <summary>
        /// Method to get the style overlaying the axis label on an axis (i.e X or Y)
        /// </summary>
        /// <returns><see cref="Style"/> instance</returns>
        protected Style GetLabelOnAxisContainerStyle(TernaryAxisBase axis)
        {
            return GetAxisLabelContainerStyle(axis);
        }

        /// <summary>
        /// Method to get the cached axis label on an axis (i.e. X or Y)
        /// </summary>
        protected AxisLabelControl GetCachedAxisLabel(TernaryAxisBase axis)
        {
            return GetAxisLabel(axis);
        }

        /// <summary>
        /// Caches the axis labe with the given axis
        /// </summary>
        protected void CacheAxisLabel(TernaryAxisBase axis, AxisLabelControl axisLabel)
        {
            SetAxisLabel(axis, axisLabel);
        }

        /// <summary>
        /// Overriden where in addition to the <see cref="ModifierBase.OnAttached"/> method, the
        /// current point is reset and all adornments are cleared
        /// </summary>
        public override void OnAttached()
        {
            base.OnAttached();
            // The point is reset before ClearAll runs, so no position is carried over from an
            // earlier attachment.
            CurrentPoint = new Point(double.NaN, double.NaN);
            ClearAll();
        }

        /// <summary>
        /// Overriden where in addition to the <see cref="ModifierBase.OnDetached"/> method, the
        /// OverlaySurface is cleaned up
        /// </summary>
        public override void OnDetached()
        {
            base.OnDetached();
            ClearAll();
        }

        /// <summary>
        /// Overriden. Called when the mouse or touch point enters the parent surface area
        /// </summary>
        protected override void OnParentSurfaceMouseEnter()
        {
            // Entering the surface starts from a clean state, so lines left over from the last
            // exit are not shown.
            ClearAll();
        }

        /// <summary>
        /// Called by the master modifier when the mouse event happened on this Ternary Sub-Chart
        /// </summary>
        protected override void HandleMasterMouseEvent(Point mousePoint)
        {
            SciChartDebugLogger.Instance.WriteLine("Master modifier mouse event happened at {0}, {1}", mousePoint.X, mousePoint.Y);

            double xVal, yVal, zVal;
            ParentSurface.CoordinateCalculators.GetDataValuesFromCoord(mousePoint, out xVal, out yVal, out zVal);
            // A point outside the triangle gives at least one negative component. In that case
            // every adornment is removed rather than drawing lines to a value that does not exist.
            if (xVal < 0 || yVal < 0 || zVal < 0)
            {
                ClearAll();
                return;
            }

            UpdateOverlayLinesOnAxes(xVal, yVal, zVal);

            if (ShowAxisLabels)
            {
                // Labels from the previous move are taken off the axis canvases before new ones
                // are added. This stops AddChild from stacking a second copy of the same cached
                // label.
                ClearAxesOverlay();
                UpdateAxisLabel(XAxis, xVal);
                UpdateAxisLabel(YAxis, yVal);
                UpdateAxisLabel(ZAxis, zVal);
            }
        }

        private void UpdateAxisLabel(ITernaryAxis axis, double value)
        {
            if (axis == null) return;
            var label = GetAxisLabelOnAxis(axis);
            if (label == null) return;
            var canvas = ((TernaryAxisBase)axis).ModifierAxisCanvas;
            AxisInfo info = null;

            // Both strings round to one decimal with midpoint values rounded away from zero, so
            // 12.25 becomes 12.3. The invariant culture keeps the decimal point fixed whatever the
            // current locale is.
            string axisFormattedValue = value.RoundOff(1, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
            string formattedValue = value.RoundOff(1, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);

            info = new AxisInfo
            {
                AxisId = axis.Id,
                DataValue = value,
                AxisFormattedDataValue = axisFormattedValue,
                CursorFormattedDataValue = formattedValue,
                AxisTitle = axis.AxisTitle,
                IsXAxis = axis.IsXAxis
            };
            label.DataContext = info;

            if (axis.IsXAxis) {
                // Axis values run from 0 to 100, so the canvas height is split into hundredths.
                // For example, a canvas 200 high and a value of 30 give 200 / 100 * 30 = 60.
                double yCoord = canvas.ActualHeight / 100 * value;
                // X
                ((TernaryModifierAxisCanvas)canvas).ChildTransformOrigin = new Point(1, 0);
                ((TernaryModifierAxisCanvas)canvas).ChildRotationAngle = 90;

                // The label is centred on the value by adding half its height and half its width
                // to the offset. ActualHeight and ActualWidth are zero until the label has been
                // laid out once, so the first placement can sit off centre.
                TernaryAxisCanvas.SetBottom(label, yCoord + (label.ActualHeight / 2) + label.ActualWidth / 2);
            }
            else if (axis.IsZAxis) {
                // Z
                double xCoord = canvas.ActualHeight / 100 * value;   
                ((TernaryModifierAxisCanvas)canvas).ChildTransformOrigin = new Point(1, 0.5);
                TernaryAxisCanvas.SetTop(label, xCoord);
            }
            else if(axis.IsYAxis)
            {
                // Y
                double yCoord = canvas.ActualHeight / 100 * (100 - value);
                ((TernaryModifierAxisCanvas)canvas).ChildTransformOrigin = new Point(0,0.5);
                TernaryAxisCanvas.SetBottom(label, yCoord);
            }

            // The label goes onto the axis modifier canvas, not onto the modifier surface.
            // ClearAxesOverlayFor removes it from that same canvas.
            CanvasExtensions.AddChild(canvas, label, -1);
        }

        private AxisLabelControl GetAxisLabelOnAxis(ITernaryAxis axis)
        {

            // A label already cached on the axis through the AxisLabel attached property is
            // reused. A new one is built from a template only when none has been cached yet.
            var label = axis.GetModifersAxisLabel(GetCachedAxisLabel);

            if (label != null) {
                return label;
            }

            // A template set on the axis comes first. If there is none, the template attached to
            // this modifier is used instead.
            DataTemplate template = axis.GetModifersAxisLabelTempalte(GetAxisLabelTemplate);
            if (template == null) {
                template = GetAxisLabelTemplate(this);
            }
            label = CreateFromTemplate<AxisLabelControl>(template, null);

            // A container style set on the axis wins. Otherwise the style set on this modifier is
            // applied.
            label.Style = axis.GetModifersAxisLabelStyle(GetAxisLabelContainerStyle) ?? GetAxisLabelContainerStyle(this);

            // The new label is cached on the axis, so later mouse moves reuse this instance
            // instead of creating another one.
            axis.CacheModifersAxisLabel(CacheAxisLabel, label);

            return label;
        }
        private void UpdateOverlayLinesOnAxes(double xVal, double yVal, double zVal)
        {
            // The three lines are always created and added together. ClearAll sets each field to
            // null, so one missing line means the set is rebuilt here.
            if (lineX == null || lineY == null || lineZ == null)
            {
                lineX = new Line { Style = LineOverlayStyle, IsHitTestVisible = false };
                lineY = new Line { Style = LineOverlayStyle, IsHitTestVisible = false };
                lineZ = new Line { Style = LineOverlayStyle, IsHitTestVisible = false };
                if (dataPoint == null)
                {
                    // The marker takes the same fill as the line stroke, which comes from
                    // LineOverlayStyle. It is created only once and kept, and it is never added to
                    // the surface here.
                    dataPoint = new Ellipse() { Fill = lineY.Stroke, Width = 5, Height = 5, IsHitTestVisible = false };
                }
                ModifierSurface.Children.Add(lineX);
                ModifierSurface.Children.Add(lineY);
                ModifierSurface.Children.Add(lineZ);
            }

            var calculator = ParentSurface.CoordinateCalculators;

            // This is a horizontal line at the Y value. It runs from the Z side at the
            // complementary value 100 - yVal to the Y side at yVal.
            var yc = calculator.GetYCoordCalculatorForYAxis().GetCoordinate(yVal);
            lineX.X1 = calculator.GetXCoordCalculatorForZAxis().GetCoordinate(100 - yVal);
            lineX.X2 = calculator.GetXCoordCalculatorForYAxis().GetCoordinate(yVal);
            lineX.Y1 = yc;
            lineX.Y2 = yc;

            // This line starts at the Z value on the Z side and drops to the bottom edge of the
            // render surface at the X position of 100 - zVal.
            lineZ.X1 = calculator.GetXCoordCalculatorForZAxis().GetCoordinate(zVal);
            lineZ.X2 = calculator.GetXCoordCalculatorForXAxis().GetCoordinate(100 - zVal);
            lineZ.Y1 = calculator.GetYCoordCalculatorForZAxis().GetCoordinate(zVal);
            // One is subtracted so the end point stays inside the render surface and is not
            // clipped at its edge.
            lineZ.Y2 = this.ParentSurface.RenderSurface.ActualHeight - 1;

            // This line starts at the Y side at 100 - xVal and drops to the bottom edge at the X
            // position of xVal.
            lineY.X1 = calculator.GetXCoordCalculatorForYAxis().GetCoordinate(100 - xVal);
            lineY.X2 = calculator.GetXCoordCalculatorForXAxis().GetCoordinate(xVal);
            lineY.Y1 = calculator.GetYCoordCalculatorForYAxis().GetCoordinate(100 - xVal);
            lineY.Y2 = this.ParentSurface.RenderSurface.ActualHeight - 1;
        }

        /// <summary>
        /// Clears all adornments previously added to the parent surface by this modifier
        /// </summary>
        protected override void ClearAll()
        {
            if (ModifierSurface != null)
            {
                if (lineX != null)
                {
                    // The field is set to null even when the line is no longer a child, for example
                    // after a detach or a new surface, so UpdateOverlayLinesOnAxes rebuilds and adds it.
                    if (ModifierSurface.Children.Contains(lineX))
                    {
                        ModifierSurface.Children.Remove(lineX);
                    }
                    lineX = null;
                }
                if (lineY != null)
                {
                    if (ModifierSurface.Children.Contains(lineY))
                    {
                        ModifierSurface.Children.Remove(lineY);
                    }
                    lineY = null;
                }
                if (lineZ != null)
                {
                    if (ModifierSurface.Children.Contains(lineZ))
                    {
                        ModifierSurface.Children.Remove(lineZ);
                    }
                    lineZ = null;
                }
            }
            CleanupAxisInfoOverlay();
            // The current point is reset to NaN on both axes, which marks that there is no tracked
            // position.
            CurrentPoint = new Point(double.NaN, double.NaN);
            // Stopping the timer keeps a pending delayed action from firing after the adornments
            // have been cleared.
            AxisInfoContainer.StopTimer();
        }

        /// <summary>
        /// Clears all axes overlay objects
        /// </summary>
        protected void ClearAxesOverlay()
        {
            ClearAxesOverlayFor(XAxis);
            ClearAxesOverlayFor(YAxis);
            ClearAxesOverlayFor(ZAxis);
        }

        private void ClearAxesOverlayFor(ITernaryAxis axis)
        {
            // Axis canvases are reached only while a parent surface exists. Without one this
            // returns and nothing is removed.
            if (ParentSurface == null)
                return;
            if (axis is null)
                return;
            var axisLabel = axis.GetModifersAxisLabel(GetCachedAxisLabel);
            CanvasExtensions.RemoveChild(((TernaryAxisBase)axis).ModifierAxisCanvas, axisLabel);
        }

        private void CleanupAxisInfoOverlay()
        {
            ClearAxisInfoOverlay();
            ClearAxesOverlay();
        }

        /// <summary>
        /// Clears the cursor label and the data point marker from the modifier surface
        /// </summary>
        private void ClearAxisInfoOverlay()
        {
            // Without a modifier surface there is nothing to remove from, so the method returns
            // early.
            if (_axisLabelOnMasterSurface == null || ModifierSurface == null)
            {
                return;
            }

            if (ModifierSurface.Children.Contains(_axisLabelOnMasterSurface))
            {
                ModifierSurface.Children.Remove(_axisLabelOnMasterSurface);
            }

            // The marker may be null or may never have been added. The Contains check makes
            // removal a no-op in both cases.
            if (ModifierSurface.Children.Contains(dataPoint))
            {
                ModifierSurface.Children.Remove(dataPoint);
            }
        }


    }
}
