/*
 * Lets the user drag one Y axis of a parallel-coordinate chart onto another and reports the
 * requested reorder. A mouse-down over an axis calls DragStarted. That records the source axis,
 * fills a reorder-info object shown in a tooltip on the modifier surface, and adds a collapsed
 * border that serves as the drop marker. Mouse-move updates the target fields and positions the
 * marker and the tooltip. Mouse-up or leaving the surface tears all of this down through
 * OnReorderActionComplete. If the button is released over a different axis, AxesReordered is
 * raised with the source and target indices. The shown code moves no axes itself; it only reports
 * the indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility.Mouse;
using SciChart.Drawing.Extensions;

namespace SciChart.Charting.ChartModifiers
{
    public class ParallelAxisReorderModifier : ChartModifierBase
    {
        /// <summary>
        /// True from the end of DragStarted until OnReorderActionComplete; it guards move and up
        /// handling and blocks a second drag from starting.
        /// </summary>
        private bool _isPressed;
        /// <summary>
        /// Treated as RootGrid coordinates, because it is translated from RootGrid and compared
        /// with axis bounds taken relative to RootGrid.
        /// </summary>
        private Point _currentDragPosition;
        private IAxis _sourceAxis;
        /// <summary>
        /// Set only when the source axis implements IParallelAxis; when null, move and up skip
        /// target tracking, so no reorder event can be raised.
        /// </summary>
        private IParallelAxisReorderInfo _tooltipContext;
        private TooltipControl _tooltipControl;
        /// <summary>
        /// A new border is created for each drag and discarded at cleanup.
        /// </summary>
        private Border _dropTargetIndicator;

        public static readonly DependencyProperty TooltipDataTemplateProperty = DependencyProperty.Register(nameof(TooltipDataTemplate), typeof(DataTemplate), typeof(ParallelAxisReorderModifier), new PropertyMetadata(null));
        
        public static readonly DependencyProperty TooltipContainerStyleProperty = DependencyProperty.Register(nameof(TooltipContainerStyle), typeof(Style), typeof(ParallelAxisReorderModifier), new PropertyMetadata(null));

        public static readonly DependencyProperty DropTargetBorderStyleProperty = DependencyProperty.Register(nameof(DropTargetBorderStyle), typeof(Style), typeof(ParallelAxisReorderModifier), new PropertyMetadata(null));
        
        /// <summary>
        /// Raised only after drag state has been cleared, so handlers see a modifier with no active
        /// drag.
        /// </summary>
        public event EventHandler<ParallelAxisReorderArgs> AxesReordered;

        public DataTemplate TooltipDataTemplate
        {
            get => (DataTemplate) GetValue(TooltipDataTemplateProperty);
            set => SetValue(TooltipDataTemplateProperty, value);
        }

        public Style TooltipContainerStyle
        {
            get => (Style) GetValue(TooltipContainerStyleProperty);
            set => SetValue(TooltipContainerStyleProperty, value);
        }

        public Style DropTargetBorderStyle
        {
            get => (Style) GetValue(DropTargetBorderStyleProperty);
            set => SetValue(DropTargetBorderStyleProperty, value);
        }

        public ParallelAxisReorderModifier()
        {
            DefaultStyleKey = typeof(ParallelAxisReorderModifier);
        }
        
        public override void OnModifierMouseDown(ModifierMouseArgs e)
        {
            var point = e.MousePoint;
            base.OnModifierMouseDown(e);
            // The base handler runs first; a press is ignored while a drag is already active or
            // when the button and modifier keys do not match the modifier's execute-on settings.
            if (_isPressed || !this.MatchesExecuteOn(e.MouseButtons, e.Modifier))
            {
                return;
            }

            var yAxis = GetParallelYAxisAt(point, e.IsMaster, out var axisRect);
            if (yAxis != null)
            {
                _currentDragPosition = point;
                DragStarted(yAxis, e.IsMaster);
                // The event is marked handled only when the press landed on a parallel Y axis.
                e.Handled = true;
            }
        }

        public override void OnModifierMouseMove(ModifierMouseArgs e)
        {
            if (!_isPressed || _sourceAxis == null)
            {
                return;
            }
            
            var point = e.MousePoint;

            base.OnModifierMouseMove(e);
            
            if (_tooltipContext != null)
            {
                var yAxis = GetParallelYAxisAt(point, e.IsMaster, out var axisRect);
                if (yAxis != null)
                {
                    // Any hovered axis, the source included, becomes the current target in the
                    // info object.
                    UpdateTooltipContext(_tooltipContext, yAxis as IParallelAxis, true);
                    
                    if (_sourceAxis.Id != yAxis.Id)
                    {
                        // The axis's top-left corner is converted from RootGrid to ModifierSurface
                        // coordinates, because the marker is a canvas child of the surface; an
                        // axis at (200,30) on a surface offset 10 to the right lands at (190,30).
                        var bounds = new Point(axisRect.Left, axisRect.Top);
                        var relative = RootGrid.TranslatePoint(bounds, ModifierSurface);

                        Canvas.SetLeft(_dropTargetIndicator, relative.X);
                        Canvas.SetTop(_dropTargetIndicator, relative.Y);

                        // Only the height follows the axis; width and look come from
                        // DropTargetBorderStyle.
                        _dropTargetIndicator.Height = axisRect.Height;

                        _dropTargetIndicator.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    // Off any axis, the target becomes index -1 with a null label, and the marker
                    // is hidden.
                    UpdateTooltipContext(_tooltipContext, null, true);
                    _dropTargetIndicator.Visibility = Visibility.Collapsed;
                }
            }
            
            // Every move during a drag is marked handled, even when no info object exists.
            e.Handled = true;
            _currentDragPosition = point;
            SetCursor(Cursors.SizeWE);
            // The tooltip is repositioned on every move, 10 pixels right of and below the pointer.
            PlaceOverlay(_tooltipControl, point, offset: 10);
        }

        public override void OnModifierMouseUp(ModifierMouseArgs e)
        {
            if (!_isPressed || _sourceAxis == null)
            {
                return;
            }

            var point = e.MousePoint;

            base.OnModifierMouseDown(e);
            
            ParallelAxisReorderArgs args = null;
            
            var yAxis = GetParallelYAxisAt(point, e.IsMaster, out _);
            if (_tooltipContext != null)
            {
                if (yAxis != null)
                {
                    // Releasing over the source axis itself produces no args, so nothing is
                    // raised.
                    if (_sourceAxis.Id != yAxis.Id)
                    {
                        var sourceIndex = _tooltipContext.SourceIndex;
                        var targetIndex = _tooltipContext.TargetIndex;

                        args = new ParallelAxisReorderArgs(sourceIndex, targetIndex);
                    }
                }
            }

            e.Handled = true;
            // Cleanup runs before the event is raised, so a handler that throws cannot leave the
            // drag overlays in place.
            OnReorderActionComplete(e.IsMaster);
            
            if (args != null)
            {
                OnAxesReordered(args);
            }
        }
        
        protected override void OnParentSurfaceMouseLeave()
        {
            base.OnParentSurfaceMouseLeave();
            // Leaving the surface cancels the drag as if on the master surface, releasing any
            // capture held by the source axis.
            OnReorderActionComplete(true);
        }
        
        // Function to handle the start of the drag action and creating the overlay
        private void DragStarted(IAxis sourceAxis, bool isMaster)
        {
            // Capture mouse on the source axis
            if (isMaster && sourceAxis != null)
            {
                // Capturing the mouse on the master surface keeps mouse input routed to the axis
                // while the pointer moves across the chart.
                sourceAxis.CaptureMouse();
            }
            _sourceAxis = sourceAxis;
            
            // Create IParallelAxisReorderInfo for the source axis (if applicable)
            if (_sourceAxis is IParallelAxis parallelAxis)
            {
                _tooltipContext = CreateTooltipContext();
                UpdateTooltipContext(_tooltipContext, parallelAxis, false);
            }

            // Create & place ToolTipControl at the indicated location (include data template)
            _tooltipControl = new TooltipControl
            {
                Content = _tooltipContext,
                ContentTemplate = TooltipDataTemplate,
                Style = TooltipContainerStyle
            };
            // Uses the position stored by OnModifierMouseDown just before this call.
            PlaceOverlay(_tooltipControl, _currentDragPosition);
            
            if (!ModifierSurface.Children.Contains(_tooltipControl))
            {
                ModifierSurface.Children.Add(_tooltipControl);
            }
            
            // Create drop target indicator that shows which axis can be placed at that location
            _dropTargetIndicator = new Border
            {
                Visibility = Visibility.Collapsed,
                Style = DropTargetBorderStyle
            };
            // A z-index of 1000 keeps the tooltip above the marker and other surface children.
            Panel.SetZIndex(_tooltipControl, 1000);
            
            if (!ModifierSurface.Children.Contains(_dropTargetIndicator))
            {
                ModifierSurface.Children.Add(_dropTargetIndicator);
            }
            
            // Set last, so move and up handling only begins once the overlays exist.
            _isPressed = true;
        }

        // Function for handling mouse release (call this method wherever mouse is released on parent surface)
        private void OnReorderActionComplete(bool isMaster)
        {
            _isPressed = false;

            // Release mouse capture from the source axis
            if (isMaster && _sourceAxis != null)
            {
                _sourceAxis.ReleaseMouseCapture();
            }
            
            _sourceAxis = null;
            _tooltipContext = null;

            SetCursor(Cursors.Arrow);

            // Remove ToolTipControl & drop target indicator from the overlay canvas
            if (ModifierSurface.Children.Contains(_tooltipControl))
            {
                ModifierSurface.Children.Remove(_tooltipControl);
            }

            if (ModifierSurface.Children.Contains(_dropTargetIndicator))
            {
                ModifierSurface.Children.Remove(_dropTargetIndicator);
            }

            // Cleared so the next drag builds fresh elements with the current styles and template.
            _tooltipControl = null;
            _dropTargetIndicator = null;
        }
        
        /// <summary>
        /// Places the overlay offset pixels right of and below the point, shifting it left only to
        /// keep it inside the surface horizontally.
        /// </summary>
        protected virtual void PlaceOverlay(FrameworkElement overlay, Point mousePoint, double offset = 10)
        {
            var actualHeight = overlay.ActualHeight;
            var actualWidth = overlay.ActualWidth;

            double x = 0;
            double y = 0;
            // A zero size means the overlay has not been laid out yet; measuring it first makes
            // the edge checks below use its real size.
            if (actualHeight == 0 || actualWidth == 0)
            {
                overlay.MeasureArrange();
            }

            var relative = RootGrid.TranslatePoint(mousePoint, ModifierSurface);
            
            var parentBounds = new Rect(0, 0, ModifierSurface.ActualWidth, ModifierSurface.ActualHeight);
            
            x = relative.X + offset;
            y = relative.Y + offset;
            
            var ovBounds = new Rect(x, y, overlay.ActualWidth, overlay.ActualHeight);

            // For example, with surface width 500, pointer x 450, offset 10 and overlay width 120,
            // x is 460 and the right edge is 580, so x becomes 380 and the overlay ends at 500;
            // this applies only while the pointer itself is left of the right edge.
            if (relative.X < parentBounds.Right && ovBounds.Right > parentBounds.Right)
            {
                x -= ovBounds.Right - parentBounds.Right;
            }
            
            // With the pointer left of the surface, such as x -30 giving an overlay left of -20,
            // the overlay is snapped to the left edge.
            if (relative.X < parentBounds.Left)
            {
                if (ovBounds.Left <= parentBounds.Left)
                {
                    x = parentBounds.Left;
                }
            }
            
            // The vertical position is never clamped.
            Canvas.SetLeft(overlay, x);
            Canvas.SetTop(overlay, y);
        }
        
        // Function to locate parallel YAxis at a specified point
        protected IAxis GetParallelYAxisAt(Point point, bool isMaster, out Rect axisRect)
        {
            IAxis retVal = null;
            
            var yAxes = GetParallelYAxes();
            
            // On the master surface only AxisBase axes reporting IsMouseOver are tested; elsewhere
            // every parallel axis is tested by its bounds alone.
            var filteredAxes = isMaster
                ? yAxes.Where(x => x is AxisBase axisBase && axisBase.IsMouseOver)
                : yAxes;
            
            if (!filteredAxes.IsNullOrEmpty())
            {
                // The first axis whose RootGrid bounds contain the point wins, in the order YAxes
                // yields them.
                foreach (var axis in filteredAxes)
                {
                    var bounds = axis.GetBoundsRelativeTo(RootGrid);
                    if (bounds.Contains(point))
                    {
                        retVal = axis;
                        axisRect = bounds;
                        return retVal;
                    }
                }
            }

            // Rect.Empty together with null signals that no axis is under the point.
            axisRect = Rect.Empty;
            return null;
        }
        
        // Function to retrieve all Y-Axes used for a parallel coordinate chart
        protected virtual IEnumerable<IAxis> GetParallelYAxes()
        {
            if (YAxes.IsNullOrEmpty())
            {
                return Enumerable.Empty<IAxis>();
            }

            // The virtual Y axis is excluded, so it can never be a drag source or a drop target.
            return YAxes.Where(x => x.Id != SciChartParallelCoordinateSurface.VirtualYAxisId);
        }
        
        // Function for use in IParallelAxisReorderInfo object creation (useful when wanting to use custom classes)
        protected virtual IParallelAxisReorderInfo CreateTooltipContext()
        {
            // Override to supply a custom info type for the tooltip's data template.
            return new ParallelAxisReorderInfo();
        }
        
        // Function to update IParallelAxisReorderInfo context based on context location
        protected virtual void UpdateTooltipContext(IParallelAxisReorderInfo tooltipContext, IParallelAxis parallelAxis, bool isDropTarget)
        {
            if (tooltipContext == null)
            {
                return;
            }
            
            if (isDropTarget)
            {
                // The value -1 marks "no axis" for either end of the reorder.
                tooltipContext.TargetIndex = parallelAxis != null ? parallelAxis.AxisIndex : -1;
                tooltipContext.TargetLabel = parallelAxis != null ? parallelAxis.AxisLabel : null;
            }
            else
            {
                tooltipContext.SourceIndex = parallelAxis != null ? parallelAxis.AxisIndex : -1;
                tooltipContext.SourceLabel = parallelAxis != null ? parallelAxis.AxisLabel : null;
            }
        }
        
        // Function for running callbacks regarding axes reordering
        private void OnAxesReordered(ParallelAxisReorderArgs args)
        {
            // Copying the delegate first means a handler detached between the check and the call
            // cannot cause a null invocation.
            var callbackHandlers = AxesReordered;
            if (callbackHandlers == null)
            {
                return;
            }

            callbackHandlers(this, args);
        }
    }
}
