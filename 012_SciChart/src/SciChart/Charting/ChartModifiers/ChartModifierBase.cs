using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Something added to a surface to act on it or show more of it: tooltips, legends, zooming.
    /// It receives the surface's mouse input and draws on its modifier surface.
    /// </summary>
    public interface IChartModifier : IChartModifierBase
    {
        ISciChartSurface ParentSurface { get; set; }

        IAxis XAxis { get; }

        void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);
    }

    /// <summary>
    /// The base of the modifiers: holds the surface and services the modifier is attached to, and
    /// receives the surface's mouse input while it is enabled and attached. The mouse points are
    /// relative to the surface's <see cref="RootGrid"/>.
    /// </summary>
    public abstract class ChartModifierBase : ContentControl, IChartModifier
    {
        public static readonly DependencyProperty ExecuteOnProperty = DependencyProperty.Register("ExecuteOn", typeof(ExecuteOn), typeof(ChartModifierBase), new PropertyMetadata(ExecuteOn.MouseLeftButton));

        public static readonly DependencyProperty ExecuteWhenProperty = DependencyProperty.Register("ExecuteWhen", typeof(MouseModifier), typeof(ChartModifierBase), new PropertyMetadata(MouseModifier.None));

        public static readonly DependencyProperty ReceiveHandledEventsProperty = DependencyProperty.Register("ReceiveHandledEvents", typeof(bool), typeof(ChartModifierBase), new PropertyMetadata(false));

        protected ChartModifierBase()
        {
            IsEnabledChanged += (s, e) => OnIsEnabledChanged();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IServiceContainer Services { get; set; }

        public ISciChartSurface ParentSurface { get; set; }

        public bool IsAttached { get; set; }

        public string ModifierName
        {
            get { return Name; }
        }

        /// <summary>
        /// The mouse button the modifier acts on.
        /// </summary>
        public ExecuteOn ExecuteOn
        {
            get { return (ExecuteOn)GetValue(ExecuteOnProperty); }
            set { SetValue(ExecuteOnProperty, value); }
        }

        /// <summary>
        /// The modifier keys that must be held for the modifier to act.
        /// </summary>
        public MouseModifier ExecuteWhen
        {
            get { return (MouseModifier)GetValue(ExecuteWhenProperty); }
            set { SetValue(ExecuteWhenProperty, value); }
        }

        /// <summary>
        /// Whether the modifier still receives an event that a modifier before it has handled.
        /// </summary>
        public bool ReceiveHandledEvents
        {
            get { return (bool)GetValue(ReceiveHandledEventsProperty); }
            set { SetValue(ReceiveHandledEventsProperty, value); }
        }

        public IChartModifierSurface ModifierSurface
        {
            get { return ParentSurface?.ModifierSurface; }
        }

        /// <summary>
        /// The element of the surface that publishes the mouse input.
        /// </summary>
        public IMainGrid RootGrid
        {
            get { return ParentSurface?.RootGrid; }
        }

        public IAxis XAxis
        {
            get { return ParentSurface?.XAxis; }
        }

        public IAxis YAxis
        {
            get { return ParentSurface?.YAxis; }
        }

        public AxisCollection XAxes
        {
            get { return ParentSurface?.XAxes; }
        }

        public AxisCollection YAxes
        {
            get { return ParentSurface?.YAxes; }
        }

        public virtual void OnAttached()
        {
        }

        public virtual void OnDetached()
        {
        }

        public virtual void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        public virtual void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        public virtual void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        public virtual bool CanReceiveMouseEvents()
        {
            return IsEnabled && IsAttached && ParentSurface != null;
        }

        public virtual void OnModifierMouseDown(ModifierMouseArgs e)
        {
        }

        public virtual void OnModifierMouseMove(ModifierMouseArgs e)
        {
        }

        public virtual void OnModifierMouseUp(ModifierMouseArgs e)
        {
        }

        public virtual void OnModifierMouseWheel(ModifierMouseArgs e)
        {
        }

        public virtual void OnMasterMouseLeave(ModifierMouseArgs e)
        {
            OnParentSurfaceMouseLeave();
        }

        public virtual void OnModifierTouchDown(TouchManipulationEventArgs e)
        {
        }

        public virtual void OnModifierTouchMove(TouchManipulationEventArgs e)
        {
        }

        public virtual void OnModifierTouchUp(TouchManipulationEventArgs e)
        {
        }

        /// <summary>
        /// The X axis with the given id, or null.
        /// </summary>
        public IAxis GetXAxis(string axisId)
        {
            return XAxes?.FirstOrDefault(axis => axis.Id == axisId);
        }

        public IAxis GetYAxis(string axisId)
        {
            return YAxes?.FirstOrDefault(axis => axis.Id == axisId);
        }

        protected virtual void OnParentSurfaceMouseLeave()
        {
        }

        protected virtual void OnIsEnabledChanged()
        {
        }

        /// <summary>
        /// Whether the buttons of a mouse event are the ones of <see cref="ExecuteOn"/> and the keys
        /// held are those of <see cref="ExecuteWhen"/>. On <see cref="ChartModifiers.ExecuteOn.MouseMove"/>
        /// any button matches.
        /// </summary>
        protected bool MatchesExecuteOn(MouseButtons mouseButtons, MouseModifier modifier)
        {
            if (modifier != ExecuteWhen)
            {
                return false;
            }

            switch (ExecuteOn)
            {
                case ExecuteOn.MouseLeftButton:
                case ExecuteOn.MouseDoubleClick:
                    return mouseButtons == MouseButtons.Left;
                case ExecuteOn.MouseMiddleButton:
                    return mouseButtons == MouseButtons.Middle;
                case ExecuteOn.MouseRightButton:
                    return mouseButtons == MouseButtons.Right;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Translates a point relative to the <see cref="RootGrid"/>, as the mouse events give it,
        /// to the given element.
        /// </summary>
        protected Point GetPointRelativeTo(Point point, IHitTestable relativeTo)
        {
            var rootGrid = RootGrid as UIElement;
            var element = relativeTo as UIElement;
            return rootGrid != null && element != null ? rootGrid.TranslatePoint(point, element) : point;
        }

        protected void SetCursor(Cursor cursor)
        {
            var modifierSurface = ModifierSurface as FrameworkElement;
            if (modifierSurface != null)
            {
                modifierSurface.Cursor = cursor;
            }
        }
    }
}
