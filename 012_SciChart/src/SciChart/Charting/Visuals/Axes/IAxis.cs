using System;
using System.Windows;
using SciChart.Charting.Services;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.Events;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// An X or Y axis of a <see cref="SciChartSurface"/>: its ranging from the data, its ticks,
    /// labels and gridlines, and the conversion between data values and pixels.
    /// </summary>
    public interface IAxis : IAxisCore, IDrawable, IHitTestable
    {
        event EventHandler<VisibleRangeChangedEventArgs> VisibleRangeChanged;

        ISciChartSurface ParentSurface { get; set; }

        AxisAlignment AxisAlignment { get; set; }

        Visibility Visibility { get; set; }

        object DataContext { get; set; }

        HorizontalAlignment HorizontalAlignment { get; set; }

        VerticalAlignment VerticalAlignment { get; set; }

        bool IsCenterAxis { get; set; }

        ILabelProvider LabelProvider { get; set; }

        ILabelProvider DefaultLabelProvider { get; }

        /// <summary>
        /// The range of the data of the series on the axis.
        /// </summary>
        IRange DataRange { get; }

        IAxisInteractivityHelper GetCurrentInteractivityHelper();

        bool CaptureMouse();

        void ReleaseMouseCapture();

        bool IsHorizontalAxis { get; }

        bool IsPolarAxis { get; }

        bool IsCategoryAxis { get; }

        bool AllowFastMath { get; }

        /// <summary>
        /// The Y range of the series drawn on this axis within the X ranges of the pass, grown by
        /// <see cref="IAxisParams.GrowBy"/>.
        /// </summary>
        IRange CalculateYRange(RenderPassInfo renderPassInfo);

        /// <summary>
        /// Throws when the axis can't show data of the given type.
        /// </summary>
        void AssertDataType(Type dataType);

        AxisParams GetAxisParams();

        void OnBeginRenderPass();

        void DrawGridLinesAndBands(IRenderContext2D renderContext);

        void Clear();

        IAxis Clone();
    }
}
