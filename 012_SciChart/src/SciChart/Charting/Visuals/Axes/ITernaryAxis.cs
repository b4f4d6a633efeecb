using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.AxisBandProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// An Axis which depicts relative values scaled between 0 and 1
    /// </summary>
    public interface ITernaryAxis : IAxisCore, ITernaryHitTestable, IInvalidatableElement, IDrawable
    {
        /// <summary>
        /// Gets the <see cref="IRange"/> of data in the data-model. Cannot be changed.
        /// </summary>
        IRange DataRange { get; }

        /// <summary>
        /// Gets the parent SciChartTernarySurface that this Axis is hosted on
        /// </summary>
        ISciChartTernarySurface ParentSurface { get; set; }

        /// <summary>
        /// Gets the LabelProvider that is responsible for supplying coordinat
        /// </summary>
        ILabelProvider LabelProvider { get; set; }

        /// <summary>
        /// Gets a boolean value indicating whether this is the YAxis
        /// </summary>
        bool IsYAxis { get; set; }

        /// <summary>
        /// IsXAxis from IAxisCore, IsYAxis and IsZAxis are separate settable bools. The interface
        /// does not tie them together, so whoever sets one must keep the other two consistent.
        /// </summary>
        bool IsZAxis { get; set; }

        /// <summary>
        /// Tick text takes a Brush, whereas AxisBandsFill on IAxisCore takes a plain Color.
        /// </summary>
        Brush TickTextBrush { get; set; }

        /// <summary>
        /// Gets or sets the alignment of this axis
        /// </summary>
        TernaryAxisAlignment AxisAlignment { get; set; }

        /// <summary>
        /// Gets the Modifiers <see cref="IAnnotationCanvas"/> which can be used to render annotations (e.g. tooltips) on top of the axis and 
        /// enable incredible UI customization
        /// </summary>
        IAnnotationCanvas ModifierAxisCanvas { get; }

        /// <summary>
        /// Binding proxy for <see cref="UIElement.Visibility"/>
        /// </summary>
        /// <value></value>
        Visibility Visibility { get; set; }

        /// <summary>
        /// angle of the axis in 2D or 3D space
        /// </summary>
        double Angle { get; set; }

        /// <summary>
        /// Captures the mouse on the underlying <see cref="UIElement"/>
        /// </summary>
        bool CaptureMouse();

        /// <summary>
        /// Releases mouse capture from the underlying <see cref="UIElement"/>
        /// </summary>
        void ReleaseMouseCapture();

        /// <summary>
        /// This clears the tick buffers and the like. Call this when the axis cannot be drawn.
        /// </summary>
        void Clear();

        /// <summary>
        /// Sets the <see cref="Cursor"/> of the underlying <see cref="UIElement"/>
        /// </summary>
        /// <param name="cursor">The <see cref="Cursor"/></param>
        void SetMouseCursor(Cursor cursor);

        /// <summary>
        /// Constructs an AxisLabel for use with the <see cref="ModifierXAxis"/> or <see cref="ModifierYAxis"/>
        /// </summary>
        AxisLabelControl GetModifersAxisLabel(Func<TernaryAxisBase, AxisLabelControl> func);

        /// <summary>
        /// Constructs an AxisLabel (actually, just the text) that is suitable for display on a ModifierXAxis or ModifierYAxis
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string FormatText(IComparable value);

        /// <summary>
        /// Constructs an AxisLabel (actually, just the text) that is suitable for display on a ModifierXAxis or ModifierYAxis
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string FormatCursorText(IComparable value);

        /// <summary>
        /// Counterpart to GetModifersAxisLabel: the callback receives the TernaryAxisBase and the
        /// label, so a label obtained through the getter can be handed back to be cached.
        /// </summary>
        void CacheModifersAxisLabel(Action<TernaryAxisBase, AxisLabelControl> func, AxisLabelControl axisLabel);

        /// <summary>
        /// Modifier specific implementation of <see cref="GetAxisLabelTemplate"/>
        /// </summary>
        /// <see cref="DataTemplate"/>
        DataTemplate GetModifersAxisLabelTempalte(Func<TernaryAxisBase, DataTemplate> func);

        /// <summary>
        /// Like the label and template getters, the style comes from the supplied callback, which
        /// is given the TernaryAxisBase.
        /// </summary>
        Style GetModifersAxisLabelStyle(Func<TernaryAxisBase, Style> func);
    }
}
