using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Common.Databinding;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Specifies whether the <see cref="SciChartSurface"/> will update the
    /// VisibleRange property of the X or Y Axis (or both) once
    /// with respect to the RenderableSeries attached.
    /// </summary>
    public enum AutoRange
    {
        /// <summary>
        /// Updates the XRange and YRange once (initial autorange), the first time within this <see cref="SciChartSurface"/>
        /// instance that the AutoRange property is set to Once and the <see cref="IRenderableSeries" /> have a zero-length VisibleRange
        /// </summary>
        Once,

        /// <summary>
        /// Determines the VisibleRange from the RenderableSeries on each drawing pass
        /// </summary>
        Always,

        /// <summary>
        /// Do not perform any auto-ranging. It is up to the user to set When.VisibleRange on each axis
        /// </summary>
        Never
    }

    /// <summary>
    /// An AxisCore defines some sort of axis
    /// </summary>
    public interface IAxisCore: IAxisParams, ISuspendable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the axis title displayed above/below/left/right your <see cref="SciChartSurface"/> by default
        /// </summary>
        string AxisTitle { get; set; }

        /// <summary>
        /// Gets or sets a bool indicating whether to inverse this Axis. Reverses pixel coordinates. 
        /// By default, on X-Axis, pixels increase left to right, on Y-Axis pixels increase bottom to top
        /// </summary>
        bool FlipCoordinates { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Axis"/> title visual style
        /// </summary>
        Style TitleStyle { get; set; }

        /// <summary>
        /// Default format string for axis text. CursorTextFormatting is the alternative used only
        /// when it differs, so changing this also changes cursor text unless that property is set.
        /// </summary>
        string TextFormatting { get; set; }

        /// <summary>
        /// Typed as IComparable rather than double, like MajorDelta and MinorDelta, so the
        /// constraint is given in the axis's own value type and must be comparable with
        /// VisibleRange values.
        /// </summary>
        IComparable MinimalZoomConstrain { get; set; }


        /// <summary>
        /// Gets or sets an integer specifying the number of minor ticks to draw per major. Valid values are 1-500. Defaults 5. Used 
        /// when <see cref="P:SciChart.Charting.Visuals.Axes.IAxisCore.AutoTicks" /> is False
        /// </summary>
        int MinorsPerMajor { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of gridlines displayed when <see cref="ICategoryAxis.AutoTicks"/> is True
        /// </summary>
        int MaxAutoTicks { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to use internal logic to determine where to draw
        /// <see cref="Axis"/> tick marks. If False, <see cref="Axis"/> will draw a tick for every value
        /// </summary>
        bool AutoTicks { get; set; }

        /// <summary>
        /// Gets or sets an <see cref="ITickProvider"/>. This interface controls how  <see cref="Axis"/> 
        /// calculates major and minor tick location, and locations to draw axis bands on the <see cref="Axis"/>
        /// </summary>
        ITickProvider TickProvider { get; set; }

        /// <summary>
        /// Gets or sets the tick line style used to draw axis lines on the axis. TargetType should be 'Line'
        /// </summary>
        Style MajorTickLineStyle { get; set; }

        /// <summary>
        /// Gets or sets the tick line style used to draw axis lines on the axis. TargetType should be 'Line
        /// </summary>
        Style MinorTickLineStyle { get; set; }

        /// <summary>
        /// Gets or sets the style for the Major Grid lines 
        /// </summary>
        Style MajorGridLineStyle { get; set; }

        /// <summary>
        /// Gets or sets the style for the Minor Grid lines 
        /// </summary>
        Style MinorGridLineStyle { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to draw minor grid lines
        /// </summary>
        bool DrawMinorTicks { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to draw tick labels on the axis
        /// </summary>
        bool DrawLabels { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to draw major tick lines on the axis
        /// </summary>
        bool DrawMajorTicks { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to draw major grid lines on the associated parent  <see cref="SciChartSurface"/>
        /// </summary>
        bool DrawMajorGridLines { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to draw minor grid lines on the associated parent <see cref="SciChartSurface"/>
        /// </summary>
        bool DrawMinorGridLines { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to draw axis bands. If you set this to false, <see cref="SciChartSurface"/> will lose
        /// track of the <see cref="Axes.IndexDataProviders.IIndexDataProvider"/> backing the <see cref="Axes.AxisBandProviders.IAxisBandsProvider"/>
        /// </summary>
        bool DrawMajorBands { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="Color"/> defining the color to use if axis bands are drawn
        /// </summary>
        Color AxisBandsFill { get; set; }

        /// <summary>
        /// Gets or sets a boolean flag indicating whether the <see cref="SciChartSurface"/> 
        /// will update the VisibleRange once with respect to the RenderableSeries attached.
        /// </summary>
        /// <remarks>
        /// When set to <b>AutoRange.Once</b>, the XAxis and YAxis ranges will attempt 
        /// to automatically fit the renderable series in the plot area as best possible.
        /// 
        /// When <b>AutoRange.Always</b> the axis ranges will be automatically updated whenever the data changes in 
        /// your attached <see cref="IRenderableSeries"/>. Should be used when scrolling or zooming the <see cref="SciChartSurface"/> 
        /// away from initial extents is not supported. Can be used to 'follow' new data as it is added - via 
        /// DataSeries.Append/Add/Insert/Update calls. Use With Caution! Performance penalty for constant autoranging!
        /// </remarks>
        AutoRange AutoRange { get; set; }

        /// <summary>
        /// Gets or sets the AnimatedVisibleRange.
        /// </summary>
        /// <value>The animated visible range.</value>
        [TypeConverter(typeof(StringToDoubleRangeTypeConverter))] IRange AnimatedVisibleRange { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="Style"/> defining 
        /// style for the Tick Labels. TargetType of style should be 'TextBlock'
        /// </summary>
        Style TickLabelStyle { get; set; }

        /// <summary>
        /// Gets or sets the cursor text format, if different to the default <see cref="TextFormatting"/>
        /// </summary>
        string CursorTextFormatting { get; set; }

        /// <summary>
        /// Gets or sets the global service locator for this <see cref="Axis"/>
        /// </summary>
        IServiceContainer Services { get; set; }

        /// <summary>
        /// Gets a boolean indicating whether the XAxis is a logarithmic axis, or the YAxis is a Log Axis
        /// </summary>
        bool IsLogarithmicAxis { get; }

        /// <summary>
        /// Two separate flags: a range can be checked for validity and for being the default
        /// independently, so neither value can be inferred from the other. AutoRange.Once relies on
        /// the VisibleRange state before its first autorange.
        /// </summary>
        bool HasValidVisibleRange { get; }
        bool HasDefaultVisibleRange { get; }

        /// <summary>
        /// <b>True</b> if the axis is an XAxis, False if it is a YAxis
        /// </summary>
        bool IsXAxis { get; set; }

        /// <summary>
        /// Gets or sets the unique string identifier for this <see cref="IAxisCore"/> on the <see cref="ISciChartSurface"/>
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Returns void, so the optional onCompleted callback is the only completion signal this
        /// signature offers. It defaults to null, so callers that need to act after the animation
        /// must pass it.
        /// </summary>
        void AnimateVisibleRangeTo(IRange to, TimeSpan duration, Action onCompleted = null);

        /// <summary>
        /// Takes a candidate range and returns a bool, so a caller can test a range before
        /// assigning it to VisibleRange.
        /// </summary>
        bool IsValidRange(IRange range);
        /// <summary>
        /// Unlike IsValidRange, this takes no argument and returns nothing; it checks the axis as a
        /// whole rather than a candidate range.
        /// </summary>
        void ValidateAxis();

        /// <summary>
        /// Returns the currently used coordinate calculator
        /// </summary>
        /// <returns></returns>
        ICoordinateCalculator<double> GetCurrentCoordinateCalculator();

        /// <summary>
        /// Returns the Size of the Pixels, Height(Y) or Width(X) depending on the type of the AxisCore
        /// </summary>
        /// <returns></returns>
        double GetAxisSize();

        /// <summary>
        /// Returns coordinate of on this axis for the given data-point value
        /// </summary>
        /// <param name="value">Data-point</param>
        /// <returns>Coordinate of on this axis</returns>
        double GetCoordinate(IComparable value);

        /// <summary>
        /// Returns data-point value on this axis for the given pixel coordinate
        /// </summary>
        /// <param name="pixelCoordinate">Pixel coordinate</param>
        /// <returns>Data-point value</returns>
        IComparable GetDataValue(double pixelCoordinate);

        /// <summary>
        /// Returns a double like GetAxisSize, but as a separate call; size and offset are queried
        /// independently.
        /// </summary>
        double GetAxisOffset();
    }
}
